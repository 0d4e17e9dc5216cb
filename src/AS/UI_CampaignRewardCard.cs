/*
 * Face-down reward card for gold, tickets or a player token. Set picks the background by reward
 * type, prepares a hidden cricketer card for token rewards and puts the cover on. The first click
 * flips the card and calls onClaim; later clicks do nothing until Set runs again.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace AS
{
    public class UI_CampaignRewardCard : Button
    {
        public Text txtValue;
        public Image imgBackground;
        public Image imgCover;

        Reward reward;
        public Sprite card_Gold;
        public Sprite card_Ticket;
        public Sprite card_Token;

        bool hasFlipped = false;

        public UI_CampaignCricketerCard cricketerCard;

        public void Set(Reward reward, Action onClaim)
        {
            this.reward = reward;
            txtValue.text = reward.value.ToString("n0");
            cricketerCard.gameObject.SetActive(false);

            switch (reward.rewardType)
            {
                case Reward.RewardType.Gold:
                    imgBackground.sprite = card_Gold;

                    break;
                case Reward.RewardType.Ticket:
                    imgBackground.sprite = card_Ticket;

                    break;
                case Reward.RewardType.PlayerToken:
                    imgBackground.sprite = card_Token;
                    // For token rewards the value is a cricketer index, not an amount, and its
                    // card stays hidden until the flip.
                    DCricketer cricketer = DCricketer.GetByIndex(reward.value);
                    cricketerCard.Set(cricketer, null);
                    break;

            }

            imgCover.gameObject.SetActive(true);

            hasFlipped = false;

            if (onClick != null)
            {
                onClick.RemoveAllListeners();
                onClick.AddListener(delegate
                {
                    Flip(onClaim);

                });
            }
        }

        void Flip(Action onClaim)
        {
            // hasFlipped lets the claim happen only once per Set, so a second click can't call
            // onClaim again.
            if (!hasFlipped)
            {

                if (reward.rewardType == Reward.RewardType.PlayerToken)
                {
                    // For tokens, the numeric text is cleared because the value is an index, not
                    // an amount to show.
                    cricketerCard.gameObject.SetActive(true);
                    txtValue.text = string.Empty;
                }


                //flip
                imgCover.gameObject.SetActive(false);

                hasFlipped = true;

                if (onClaim != null)
                    onClaim();
            }
        }
    }
}
