/*
 * Routes the game's menus: every GoTo and Popup method asks the shared MenuSystem to open a menu
 * type and passes any extra arguments through. Setup prepares the menu system and top bar, then
 * either opens sign-in with FinishedSignIn as its completion callback or calls FinishedSignIn
 * directly, which sets up the career and loads the store and catalog. After a match, MatchComplete
 * sends the results to PlayFabController, queues rewards on the campaign, saves, and opens the
 * campaign or daily challenge menu followed by the reward menu. State is shared through static
 * members such as Instance, CC.career and the current-match fields.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;

namespace AS{
	public class MenuSystemController : MonoBehaviour {

		/// <summary>
		/// Set by the first instance to be enabled; later instances leave it pointing at the first,
		/// and OnDisable does not clear it.
		/// </summary>
		public static MenuSystemController Instance;

		public MenuSystem menuSystem;

		public float timeMenuSlideIn = 12.5f;
		public float distanceMenuItems = 0.06f; 


		void OnEnable() {
			if(Instance == null) {
				Instance = this;
			}
		}
			
		void OnDisable() {
		}

		// Use this for initialization
		public void Setup () {
            menuSystem.Setup();
            // The top bar's gold button opens PopupBuyPacks and its tickets button opens
            // PopupBuyTickets.
            menuSystem.topBar.Setup(PopupBuyPacks, PopupBuyTickets);

            if (!PlayFabController.IsAuthenticated) {
                GoToSignIn();
            } else {
                FinishedSignIn();
            }
        }

        /// <summary>
        /// Runs straight from Setup when already authenticated, or later as the sign-in menu's
        /// callback; a Career is created only if none exists, so an existing one is kept.
        /// </summary>
        public void FinishedSignIn() {
            MainController.Instance.careerController.Setup();

            if (CC.career == null) {
                CC.career = new Career();
            }

            // INIT CAREER & STORE & CATALOG
            CC.career.LoadStoreAndCatalog();
        }

		internal void GoToSignIn() {
            System.Action onSignIn = FinishedSignIn;
            menuSystem.GoToMenu(typeof(Menu_SignIn), onSignIn);
        }

        internal void GoToHome() {
            menuSystem.GoToMenu(typeof(Menu_Home));
        }

        internal void GoToCampaign(bool comingFromResults = false) {
            menuSystem.GoToMenu(typeof(Menu_Campaign), comingFromResults);
        }

        internal void GoToSquad() {
            menuSystem.GoToMenu(typeof(Menu_Squad));
        }

        internal void GoToFreeAgents() {
            menuSystem.GoToMenu(typeof(Menu_FreeAgents));
        }

        internal void ReloadScreen()
        {
            menuSystem.ReloadScreen();
        }

        private void GoToRewards() {
            // The currency-related popups call CurrencyCheck(true) before opening their menu, so
            // the career's currency is checked first.
            CC.career.CurrencyCheck(true);
            menuSystem.GoToMenu(typeof(Menu_Reward));
        }

        internal void GoToDailyChallenge()
        {
            menuSystem.GoToMenu(typeof(Menu_DailyChallenge));
        }

        internal void GoToLineup() {
            menuSystem.GoToMenu(typeof(Menu_Lineup));
        }

        public void PopupPlayerToken(DCricketer cricketer) {
            CC.career.CurrencyCheck(true);
            menuSystem.GoToMenu(typeof(Menu_PlayerTokenUnlocked), cricketer);
        }

        internal void PopupFastTrackTokens(DCricketer chosen) {
            CC.career.CurrencyCheck(true);
            menuSystem.GoToMenu(typeof(Menu_FastTrackTokens), chosen);
        }

        internal void PopupTokenSwap(DCricketer chosen) {
            CC.career.CurrencyCheck(true);
            menuSystem.GoToMenu(typeof(Menu_SwapTokenPlayer), chosen);
        }

        internal void PopupBuyPacks() {
            CC.career.CurrencyCheck(true);
            menuSystem.GoToMenu(typeof(Menu_Packs));
        }

        internal void PopupBuyTickets() {
            CC.career.CurrencyCheck(true);
            menuSystem.GoToMenu(typeof(Menu_BuyTickets));
        }

        internal void PopupLoading() {
            menuSystem.GoToMenu(typeof(Menu_Loading));
        }

        internal void PopupSeasonComplete() {
            menuSystem.GoToMenu(typeof(Menu_SeasonComplete));
        }

        internal void PopupConfirmPlayMatch(CampaignMatch match) {
            menuSystem.GoToMenu(typeof(Menu_ConfirmPlayMatch), match);
        }

        internal void PopupOpenTokenPack(List<DCricketer> cricketers, PlayerPackSprite playerPack) {
            menuSystem.GoToMenu(typeof(Menu_TokenPackOpen), cricketers, playerPack);
        }

        internal void GoToTeamChoose() {
            menuSystem.GoToMenu(typeof(Menu_ChooseTeam));
        }

        public void ShowDialog(string heading, string description, string okButtonText = "OK") {
            menuSystem.GoToMenu(typeof(Menu_Dialog), heading, description, okButtonText);
        }

        public void ShowLoadingServer(string heading) {
            menuSystem.GoToMenu(typeof(Menu_LoadingServer), heading);
        }

        public void AM_CareerLoadedComplete() {
            CC.career.CurrencyCheck(true);
            GoToHome();
        }

        public void AM_Continue() {

            // Resumes post-match handling only when save data exists and its current match is
            // present and marked complete; in every other case, including a null save, the home
            // menu opens.
            if(TournamentData.saveData != null && !(TournamentData.saveData.GetCurrentMatch() == null) && TournamentData.saveData.GetCurrentMatch().isMatchComplete)
            {
                Match match = TournamentData.saveData.GetCurrentMatch();
                AfterMatchComplete(match);
            }
            else
            {
                GoToHome();
            }
        }

        public void AM_StartNewMatch(CampaignMatch cm)
        {
            // The target overall is four above the opponent's: an opponent overall of 70 loads a
            // match with target 74.
            AM_StartNewMatch(cm.opponentOverall + 4, cm.overrideOvers, -1, cm.overrideDifficulty);
        }

        internal void AM_StartNewMatch(int targetOvr = 75, int overrideOvers = 5, int overrideOpponent = -1, string overrideDifficulty = null) {
            // The loading popup opens first, so it is showing during the coroutine's waits.
            PopupLoading();
            StartCoroutine(LoadMatchData(targetOvr, overrideOvers, overrideOpponent, overrideDifficulty));
        }

		IEnumerator LoadMatchData(int targetOvr = 75, int overrideOvers = 5, int overrideOpponent = -1, string overrideDifficulty = null) {
            
            // Waits one frame and then two seconds before starting the match, then one more frame
            // before opening the lineup menu.
            yield return null;
            yield return new WaitForSeconds(2f);
  
            // The last argument is true only when targetOvr is below 84: the default 75 gives
            // true, while a campaign match against an 80-overall opponent (target 84) gives false.
            CC.Campaign.StartMatch(targetOvr, overrideOvers, overrideOpponent, overrideDifficulty, 11, targetOvr < 84);

            yield return null;
            GoToLineup();
        }

		public void AfterMatchComplete(Match match) {

			// didWin is true only when the outcome is Chasing; every other outcome is passed on as
			// a loss.
			bool didWin = (match.outcome == Match.MatchOutcome.Chasing);

			MatchComplete (match, didWin);
			Debug.Log ("Last match: " + match.outcome.ToString ());
		}

		public void MatchComplete(Match match, bool didWin) {
            // The campaign match is checked first; if neither the campaign nor the daily challenge
            // has a current match, nothing is sent and no menu changes.
            if (Campaign.currentMatch != null) {
                PlayFabController.FinishMatch(Campaign.currentMatch, match, (PlayFabController.MatchResults results) => {

                    // Runs when PlayFabController delivers the results: rewards are queued and, on
                    // a win, WonMatch is recorded before the current match is cleared.
                    PlayFabController.CloseLoadingScreen();
                    AddRewards(results);

                    // Finished post match calculations, matches saved to PlayFab.
                    if (didWin) {
                        CC.Campaign.WonMatch();
                    }
                    // Clearing the static match keeps a later MatchComplete call from reporting
                    // this match again through the campaign branch.
                    Campaign.currentMatch = null;

                    GoToCampaign(true);

                    CC.Instance.Save();
                    // The reward menu is opened last, after the campaign menu and the save.
                    GoToRewards();
                });
            } else if (DailyChallengeSystem.currentMatch != null) {
                PlayFabController.FinishMatch(DailyChallengeSystem.currentMatch, match, (PlayFabController.MatchResults results) => {
                    
                    PlayFabController.CloseLoadingScreen();
                    AddRewards(results);
                    DailyChallengeSystem.currentMatch = null;

                    GoToDailyChallenge();
                    CC.Instance.Save();
                    GoToRewards();
                });
            }
        }

        private void AddRewards(PlayFabController.MatchResults results) {

            // Gold is queued only for a positive amount; zero or a negative value adds nothing.
            if (results.ge > 0) {
                CC.Campaign.AddPendingReward(new Reward() {
                    rewardType = Reward.RewardType.Gold,
                    value = results.ge
                });
            }

            // One player-token reward is queued per count in pte, each from its own one-player
            // pack created with the campaign overall plus 8; its value is that pack's first
            // cricketer index. With pte 2, two packs are created and two rewards are added.
            for (int i = 0; i < results.pte; i++) {
                CC.Campaign.AddPendingReward(new Reward() {
                    rewardType = Reward.RewardType.PlayerToken,
                    value = CC.Campaign.CreatePack(1, CC.Campaign.GetOverall() + 8, 1, 10, "All", 0, true, true, 0, 0, 0, true)[0].index
                });
            }
        }

        internal void GoBack() {
            menuSystem.GoToPreviousMenu();
        }

        public void AM_CreateNewCareerComplete(int teamID = 49) {
            bool fileIsLocked = true;

            // Tries three times while CreateNewCareer throws IOException; then the Save below throws
            // it, and the team choice stays open to continue again. Any other exception escapes.
            for (int tries = 0; fileIsLocked && tries < 3; tries++) {
                try {
                    CC.Instance.CreateNewCareer("career001", teamID);
                    fileIsLocked = false;

                    // This opens the home menu, so it runs only after a CreateNewCareer call that
                    // did not throw.
                    AM_CareerLoadedComplete();
                } catch (System.IO.IOException) {
                    fileIsLocked = true;
                }
            }

            CC.Instance.Save();
        }
    }
}
