/*
 * Lets the player pick a squad member to trade for a token cricketer, previewing the effect on a
 * separate team object before anything is committed. Open stores the token cricketer from the
 * first parameter. Focus makes the preview team, records its starting overall, batting and bowling
 * ratings, and wires the buttons. Each pick from the squad overview edits the preview's cricketer
 * list, updates the shown ratings and animates the differences. The swap button checks gold
 * against the current price, then hands the swap to the squad and saves, and Close destroys the
 * preview team.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace AS
{
    public class Menu_SwapTokenPlayer : MenuGroup
    {
        public UI_CampaignCricketerCard cardToken;
        public UI_CampaignCricketerCard cardChosenSwap;
        public UI_CampaignSquadOverview myTeam;
        public UI_TeamInfo teamInfo;
        public Text txtGoldPrice;

        public UI_Button btnSwap;

        public UI_Button btnOverlaySwap;

        public Text txtOvrDiff;
        public Text txtOvrBatDiff;
        public Text txtOvrBowlDiff;

        DCricketer chosenCricketer;
        DCricketer tokenCricketer;

        /// <summary>
        /// Preview team built in Focus from GetDuplicateTeam; picks change only its cricketer list,
        /// and Close destroys it.
        /// </summary>
        Team duplicate;

        /// <summary>
        /// Ratings of the preview before any pick, so every later difference is measured from the
        /// starting team and not from the previous pick.
        /// </summary>
        int startingOvr;
        int startingBatOvr;
        int startingBowlOvr;

        Tweener twnOvr, twnOvrBat, twnOvrBowl;
        int currentGoldPrice;

        /// <summary>
        /// Cricketer taken out of the preview by the latest pick; null until the first pick, which
        /// tells ChooseTeamPlayerToSwap to add the token cricketer instead of restoring someone.
        /// </summary>
        Cricketer removed;

        public override void Open(params object[] parameters)
        {
			// The first parameter must be a DCricketer: an empty parameter array throws an index
			// error here, and another type throws a cast error.
			tokenCricketer = (DCricketer)parameters[0];
            Debug.Log("TOKEN CRICKETER: " + (tokenCricketer != null));
            base.Open(parameters);
        }

        public override void Focus()
        {
			myTeam.Setup(CC.Campaign.squad.GetDCricketers(), ChooseTeamPlayerToSwap);

            //bkup current team
            duplicate = CC.Campaign.GetDuplicateTeam(CC.Campaign.GetTeam());
            teamInfo.Setup(duplicate);
            Debug.Log("TOKEN CRICKETER: " + (tokenCricketer != null));
            cardToken.Set(tokenCricketer, null);
            cardChosenSwap.Set(null, null);

            // Read after the preview team is made, so the baseline matches the team passed to
            // teamInfo.
            startingOvr = duplicate.info.GetOvr();
            startingBatOvr = duplicate.info.GetBatOvr();
            startingBowlOvr = duplicate.info.GetBowlOvr();

            txtOvrDiff.text = string.Empty;
            txtOvrBatDiff.text = string.Empty;
            txtOvrBowlDiff.text = string.Empty;

            // Hidden until a squad member is picked, because chosenCricketer and the price are not
            // set before that.
            btnSwap.gameObject.SetActive(false);
            // Listeners are cleared first so that running Focus again does not stack a second
            // handler on the button.
            btnSwap.onClick.RemoveAllListeners();
            btnSwap.onClick.AddListener(delegate
            {
                if (CC.career.HasGold(currentGoldPrice))
                {
                    DoPlayerSwap(chosenCricketer);
                }
                else
                    MenuSystemController.Instance.PopupBuyPacks();

            });

            //btnOverlaySwap
            btnOverlaySwap.gameObject.SetActive(true);
            btnOverlaySwap.onClick.RemoveAllListeners();
            btnOverlaySwap.onClick.AddListener(delegate
            {
                CloseOverlay();
            });

            base.Focus();
        }

        void CloseOverlay()
        {
            btnOverlaySwap.gameObject.SetActive(false);
        }

        public void ChooseTeamPlayerToSwap(DCricketer chosen)
        {
            CloseOverlay();

            btnSwap.gameObject.SetActive(true);
            cardChosenSwap.Set(chosen, null);
            chosenCricketer = chosen;
            // The price is twice the picked player's overall; for example, an overall of 75 costs
            // 150 gold.
            currentGoldPrice = chosen.GetOvr() * 2;

            txtGoldPrice.text = currentGoldPrice + string.Empty;

            //set back removed cricketer first
            if (removed != null)
            {
            	Debug.Log("ADD BACK " + removed.FullName() + removed.id);

                duplicate.info.cricketers.Add(removed);
            }
            else
            {
            	Debug.Log("ADD TOKEN TO TEAM");
                duplicate.info.cricketers.Add( DownloadTeamsData.MakeCricketer(tokenCricketer.index) );
            }



            //set removed
            removed = DownloadTeamsData.MakeCricketer(chosen.index);
            duplicate.info.cricketers.Remove(removed);

            Debug.Log("REMOVE " + removed.FullName() + removed.id);

            teamInfo.ChangeOveralls(duplicate.info.GetOvr(),duplicate.info.GetBatOvr(),duplicate.info.GetBowlOvr());

            int diff = duplicate.info.GetOvr() - startingOvr;
            // Shows a signed difference, or nothing when the rating is unchanged: a gain of 3
            // shows +3, a loss of 2 shows -2, and 0 shows an empty label.
            txtOvrDiff.text = (diff > 0 ? "+" : string.Empty) + (diff != 0 ? diff + string.Empty : string.Empty);
            TweenLabel(txtOvrDiff.transform, ref twnOvr, diff);

            diff = duplicate.info.GetBatOvr() - startingBatOvr;
            txtOvrBatDiff.text = (diff > 0 ? "+" : string.Empty) + (diff != 0 ? diff + string.Empty : string.Empty);
            // The batting and bowling labels start 0.03 and 0.06 seconds later, so the three
            // animations are staggered.
            TweenLabel(txtOvrBatDiff.transform, ref twnOvrBat, diff, 0.03f);

            diff = duplicate.info.GetBowlOvr() - startingBowlOvr;
            txtOvrBowlDiff.text = (diff > 0 ? "+" : string.Empty) + (diff != 0 ? diff + string.Empty : string.Empty);
            TweenLabel(txtOvrBowlDiff.transform, ref twnOvrBowl, diff, 0.06f);
        }

        void TweenLabel(Transform label, ref Tweener tween, int change, float delay = 0)
        {
            // Unchanged values are not animated. A running tween on the same label is completed
            // first so two animations don't overlap, and From makes the label travel from world
            // position (0, -10, 0) back to where it sits.
            if (change != 0)
            {
                Vector3 pos = Vector3.up * -10;
                if (tween != null)
                    tween.Complete();
                
                tween = label.DOMove(pos, 0.6f).From().SetEase(Ease.InOutCirc).SetDelay(delay);
            }
        }

        /// <summary>
        /// The preview copy and its last pick are dropped here; Focus builds a fresh one each time.
        /// </summary>
        public override void Close()
        {
            Destroy(duplicate.gameObject);
            duplicate = null;
            removed = null;

            base.Close();
        }

        public void DoPlayerSwap(DCricketer chosen)
        {
            // The real squad changes here, and the campaign is saved before the popup closes.
            CC.Campaign.squad.SwapPlayerToken(tokenCricketer, chosen);

            CC.Instance.Save();

            MenuSystemController.Instance.menuSystem.ClosePopupMenu(true, true, true);
        }
    }
}
