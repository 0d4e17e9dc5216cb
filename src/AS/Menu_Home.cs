/*
 * Home screen of a campaign career. Each Focus rebinds the buttons and map nodes to the campaign,
 * squad, free-agent and daily-challenge screens, then refreshes the squad and fills the team info,
 * season labels and an animated season-progress bar. The back button leaves to the Menu scene.
 * While focused, the menu listens to Squad.OnSquadChanged to redraw the squad overview, and Close
 * and OnDestroy detach that handler. Update also handles two keys: W autoplays the next match and
 * returns home, and F logs generated packs and opens the season-complete popup.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System.Collections.Generic;

namespace AS
{
    public class Menu_Home : MenuGroup
    {

        public UI_Button btnCampaign, btnSquad, btnSettings, btnResetData, btnDailyChallenge, btnFreeAgents;

        public UI_TeamInfo teamInfo, teamInfo2;
        public UI_TeamInfo backgroundTeamLogo;
        public Text txtSeasonName, txtSeasonMatch;
        public Image progressBar;
        public UI_MapNodeButton nodeCampaign, nodeSquad, nodeDailyChallenge, nodeFreeAgents;
        public UI_CampaignSquadOverview uiSquad;

        #region REMOVE

        public List<DCricketer> fourGoodBatters;

        #endregion

        public override void Open(params object[] parameters)
        {
            base.Open(parameters);
        }

        public override void Focus()
        {
            Debug.Log("HOME: FOCUS");
            // Focus runs on every return to this screen, so each handler list is cleared first.
            // Otherwise one click would navigate several times.
            btnCampaign.onClick.RemoveAllListeners();
            btnCampaign.onClick.AddListener(() =>
            {
                MenuSystemController.Instance.GoToCampaign(false);
            });

            btnSquad.onClick.RemoveAllListeners();
            btnSquad.onClick.AddListener(() =>
            {
                MenuSystemController.Instance.GoToSquad();
            });

            btnResetData.onClick.RemoveAllListeners();
            btnResetData.onClick.AddListener(() =>
            {
                // Removes every saved career before going back through PressBackButton.
                CC.Instance.saveLoad.DeleteAllCareers();
                PressBackButton();
            });

            btnDailyChallenge.onClick.RemoveAllListeners();
            btnDailyChallenge.onClick.AddListener(() =>
            {
                MenuSystemController.Instance.GoToDailyChallenge();
            });

            btnFreeAgents.onClick.RemoveAllListeners();
            btnFreeAgents.onClick.AddListener(() =>
            {
                MenuSystemController.Instance.GoToFreeAgents();
            });

            Debug.Log("HOME: SET BACK BUTTON");
            SetBackButtonFunction(() =>
            {
                Campaign.setTeams = false;
                Application.LoadLevel("Menu");
            });

            // Squad changes while this screen is up redraw uiSquad through SquadChanged.
            Squad.OnSquadChanged += SquadChanged;

            Debug.Log("HOME: CAMPAIGN SQUAD REFRESH");
            // Refreshed before the team info is set up, so the labels and overview read the
            // current squad.
            CC.Campaign.squad.Refresh();
            Debug.Log("HOME: TEAMINFO SETUP");
            teamInfo.Setup(CC.Campaign.GetTeam());
            if (teamInfo2 != null)
            {
                teamInfo2.Setup(CC.Campaign.GetTeam());
            }
            Debug.Log("HOME: backgroundTeamLogo SETUP");
            backgroundTeamLogo.Setup(CC.Campaign.GetTeam());

            // season counts from zero, so season 0 is shown as "Season 1". The same holds for
            // seasonMatch below.
            nodeCampaign.Set("CAMPAIGN", "Season " + (CC.Campaign.season + 1), () => { MenuSystemController.Instance.GoToCampaign(false); }, null, showProgressBar: true, progress: CC.Campaign.GetCurrentSeasonProgress());
            nodeSquad.Set("MY SQUAD", string.Empty, () => { MenuSystemController.Instance.GoToSquad(); });
            nodeFreeAgents.Set("FREE AGENTS", string.Empty, () => { MenuSystemController.Instance.GoToFreeAgents(); });
            nodeDailyChallenge.Set("DAILY CHALLENGE", string.Empty, () => { MenuSystemController.Instance.GoToDailyChallenge(); });


            txtSeasonName.text = "Season " + (CC.Campaign.season + 1);
            txtSeasonMatch.text = "Match " + (CC.Campaign.seasonMatch + 1);

            // Reset to empty on every Focus so the bar fills again over 2 seconds, starting after
            // travelBaseTime.
            progressBar.fillAmount = 0;
            progressBar.DOFillAmount(CC.Campaign.GetCurrentSeasonProgress(), 2f).SetEase(Ease.InOutSine).SetDelay(travelBaseTime);

            CC.career.CurrencyCheck(false);

            Debug.Log("HOME: base FOCUS");
            base.Focus();
        }

        public override void Close()
        {
            // Detaching here stops squad changes from redrawing a screen that is no longer shown.
            Squad.OnSquadChanged -= SquadChanged;
            base.Close();
        }

        private void OnDestroy()
        {
            // Also detaches when the object is destroyed without Close. Otherwise the static event
            // would keep calling into a destroyed menu.
            Squad.OnSquadChanged -= SquadChanged;
        }


        void SquadChanged()
        {
            uiSquad.Setup(CC.Campaign.squad.GetDCricketers());
        }


        protected override void Update()
        {

            //RANDOM GAME
            if (Input.GetKeyDown(KeyCode.W))
            {
                // W starts the next campaign match, autoplays it, continues past the result and
                // returns to Home, all in one key press.
                MenuSystemController.Instance.AM_StartNewMatch(CC.Campaign.GetNextMatch());
                TournamentData.saveData.GetCurrentMatch().AutoplayMatch();
                MenuSystemController.Instance.AM_Continue();
                MenuSystemController.Instance.GoToHome();
            }

            if (Input.GetKeyDown(KeyCode.F))
            {

                // F builds one 11-cricketer pack for each i from 55 to 92, 38 packs in all. Each
                // log line reads "NEED i" followed by each overall. Only the last pack stays in
                // fourGoodBatters.
                for (int i = 55; i < 93; i++)
                {
                    fourGoodBatters = CC.Campaign.CreatePack(11, i,
                         10, 5, "All", 0, false, false, 4, 0, 0, true);
                    string msg = "NEED " + i;
                    foreach (DCricketer c in fourGoodBatters)
                    {
                        msg += "-" + c.GetOvr();
                    }
                    Debug.Log(msg);
                }

                MenuSystemController.Instance.PopupSeasonComplete();
            }
            base.Update();
        }

    }
}
