/*
 * Offers three fixed daily-challenge tiers. Each button builds a fresh match description on click
 * and passes it to the confirm-play popup.
 */
using UnityEngine;
using UnityEngine.UI;

namespace AS
{
    public class Menu_DailyChallenge : MenuGroup
    {
        public UI_DailyChallengeMatchButton btnEasy;
        public UI_DailyChallengeMatchButton btnMed;
        public UI_DailyChallengeMatchButton btnHard;

        /// <summary>
        /// Listeners are cleared before adding, so refocusing does not stack duplicate handlers.
        /// </summary>
        public override void Focus()
        {
            btnEasy.Setup(null, "INTRO");
		
			btnEasy.onClick.RemoveAllListeners();
            // The three tiers differ only in opponentOverall (58, 63, 73). All of them use five
            // overs, a one-ticket price, target 50, the shared daily gold reward, and season and
            // index set to -1.
            btnEasy.onClick.AddListener(()=> {
                
                CampaignMatch cm = new CampaignMatch();
                cm.season = -1;
                cm.index = -1;
                cm.opponentOverall = 58;
                cm.rewardGold = DailyChallengeSystem.goldReward;

                cm.overrideOvers = 5;
				cm.ticketPrice = 1;
				cm.targetScore = 50;

				MenuSystemController.Instance.PopupConfirmPlayMatch(cm);
			});

            btnMed.Setup(null, "BRONZE");
				
			btnMed.onClick.RemoveAllListeners();
            btnMed.onClick.AddListener(()=> {
			
				CampaignMatch cm = new CampaignMatch();
				cm.season = -1;
				cm.index = -1;
				cm.opponentOverall = 63;
				cm.rewardGold = DailyChallengeSystem.goldReward;

				cm.overrideOvers = 5;
				cm.ticketPrice = 1;
				cm.targetScore = 50;

				MenuSystemController.Instance.PopupConfirmPlayMatch(cm); });

            btnHard.Setup(null, "SILVER");
				
			btnHard.onClick.RemoveAllListeners();
            btnHard.onClick.AddListener(()=> {
			
				CampaignMatch cm = new CampaignMatch();
				cm.season = -1;
				cm.index = -1;
				cm.opponentOverall = 73;
				cm.rewardGold = DailyChallengeSystem.goldReward;

				cm.overrideOvers = 5;
				cm.ticketPrice = 1;
				cm.targetScore = 50;

				MenuSystemController.Instance.PopupConfirmPlayMatch(cm); });

            // Back goes home, also when this is the only menu open (back from a match).
            SetBackButtonFunction(MenuSystemController.Instance.GoToHome);

            base.Focus();
        }

    }

}
