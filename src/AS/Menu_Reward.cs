/*
 * Grants every pending campaign reward as soon as the menu opens, adding gold and tickets to the
 * career and player tokens to the squad. It then clones the prototype card once for each reward
 * that gets a card. Claiming a card only counts it, and for a player token it also shows the token
 * popup and reveals the Squad button. When the count of claims reaches the reward count, Continue
 * appears. Continue and Squad both clear the pending rewards and close the popup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace AS
{
    public class Menu_Reward : MenuGroup
    {
        public Transform cardsParent;
        public UI_CampaignRewardCard rewardCardPrototype;
        public UI_Button btnContinue;
        public UI_Button btnSquad;

        private List<Reward> rewards;
        private int rewardsClaimed;

        public override void Open(params object[] parameters)
        {
            base.Open(parameters);
            // The prototype is itself a child of cardsParent, so it is kept while every card
            // cloned on an earlier open is destroyed.
            foreach (Transform t in cardsParent)
            {
                if (t != rewardCardPrototype.transform) { Destroy(t.gameObject); }
            }

            btnContinue.gameObject.SetActive(false);
            rewardsClaimed = 0;
            btnContinue.onClick.RemoveAllListeners();
            btnContinue.onClick.AddListener(() => { Finish(); });
            // The back key does what Continue does, once Continue shows.
            SetBackButtonFunction(btnContinue);

            btnSquad.gameObject.SetActive(false);
            btnSquad.onClick.RemoveAllListeners();
            // The popup is closed and pending rewards cleared before navigating to the squad
            // screen.
            btnSquad.onClick.AddListener(() => { Finish(); MenuSystemController.Instance.GoToSquad(); });

            // The prototype is made active so its clones start active, and it is hidden again
            // after the loop.
            rewardCardPrototype.gameObject.SetActive(true);
            rewards = CC.Campaign.GetPendingRewards();

            if(rewards == null || rewards.Count == 0) { Finish(); }

            for (int i = 0; i < rewards.Count; i++)
            {
                switch (rewards[i].rewardType)
                {
                    case Reward.RewardType.Gold:
                        CC.career.AddGold(rewards[i].value);
                        // A zero-gold reward gets no card and counts as claimed at once, but the
                        // zero is still passed to AddGold.
                        if (rewards[i].value == 0) { ClaimReward(i); continue; }

                        break;
                    case Reward.RewardType.Ticket:
                        CC.career.AddTickets(rewards[i].value);
                        break;
                    case Reward.RewardType.PlayerToken:
                        CC.Campaign.squad.AddPlayerToken(rewards[i].value);
                        break;
                }

                UI_CampaignRewardCard card = Instantiate(rewardCardPrototype);

                card.transform.SetParent(cardsParent.transform);
                card.transform.localPosition = Vector3.zero;
                card.transform.localScale = Vector3.one;
                card.transform.localRotation = Quaternion.identity;
                // The loop variable is copied so each card's callback keeps its own index rather
                // than the final value of i.
                int index = i;
                card.Set(rewards[i], () => { ClaimReward(index); });
            }

            rewardCardPrototype.gameObject.SetActive(false);
        }

        void Finish()
        {
            CC.Campaign.RemovePendingRewards();
            MenuSystemController.Instance.menuSystem.ClosePopupMenu(false, true, true);
        }

        void ClaimReward(int i)
        {
            // Each call is counted, whichever index it gives. For example, three rewards with one
            // zero-gold entry need two card claims before Continue shows.
            rewardsClaimed++;
            Debug.Log("CLAIMNN REWARD:" + i);
            if (rewards[i].rewardType == Reward.RewardType.PlayerToken)
            {
                // For a player-token reward, value is the cricketer index passed to GetByIndex.
                MenuSystemController.Instance.PopupPlayerToken(DCricketer.GetByIndex(rewards[i].value));
                btnSquad.gameObject.SetActive(true);
            }

            if (rewardsClaimed >= rewards.Count)
            {
                btnContinue.gameObject.SetActive(true);
            }
        }
    }
}
