/*
 * Popup for a newly unlocked cricketer token, which arrives as the first Open parameter. The card
 * starts covered. Revealing it shows how many tokens remain, and either shows Continue or slides
 * up a panel to sell the new token or swap out another kind when the squad holds more than six
 * kinds. PlayFabController supplies the sell price. A successful sale or a confirmed swap removes
 * that cricketer's tokens from the squad and closes the popup.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine.UI;

namespace AS
{
    public class Menu_PlayerTokenUnlocked : MenuGroup
    {

        #region TOP

        public UI_CampaignCricketerCard card;
        public Text txtHowmanyLeft;
        public UI_Button btnContinue;

        #endregion

        #region BOTTOM PANEL : DECISION
        public Image panelDecision;
        public UI_Button btnDecisionSwap;
        public UI_Button btnDecisionSell;
        public Text txtSellPrice;
        #endregion

        #region BOTTOM PANEL : SWAP
        public Image panelSwap;
        public UI_Button btnCancelSwap, btnConfirmSwap;
        public UI_CampaignCricketerCard cricketerCard;
        public Transform tokenCardsParent;
        #endregion

        DCricketer unlockedCricketer;

        public override void Open(params object[] parameters)
        {
            base.Open(parameters);

            // parameters[0] must be a DCricketer; the cast throws otherwise.
            unlockedCricketer = (DCricketer)parameters[0];

            txtHowmanyLeft.gameObject.SetActive(false);

            int[] tokenAmounts = CC.Campaign.squad.GetTokenCounts(unlockedCricketer.index);

            card.Set(unlockedCricketer, (cricketer) =>
            {
                card.HideCover();
                // More than six token kinds is over the limit. The player has to sell the new
                // token or swap it for an old kind; Continue stays hidden.
                if (CC.Campaign.squad.GetPlayerTokenDict().Keys.Count > 6)
                {
                    OpenPanelDecision();
                    btnContinue.gameObject.SetActive(false);
                }
                else
                {
                    btnContinue.gameObject.SetActive(true);
                }

                txtHowmanyLeft.gameObject.SetActive(true);
                // Index 0 is the held count and index 1 the target. For example, 3 and 5 give "2
                // to go!", while 5 and 5 give "Ready to use!".
                txtHowmanyLeft.text = (tokenAmounts[1] > tokenAmounts[0] ?
                   ((tokenAmounts[1] - tokenAmounts[0]) + " to go!")
                    : "Ready to use!");
            },
            tokenAmounts[0],
            tokenAmounts[1]);

            card.ShowCover();

            // Stays hidden until the reveal callback decides between Continue and the decision
            // panel.
            btnContinue.gameObject.SetActive(false);
            btnContinue.onClick.RemoveAllListeners();
            btnContinue.onClick.AddListener(() =>
            {
                MenuSystemController.Instance.menuSystem.ClosePopupMenu(doPopSound: false, autoContinue: true, hideAllPanels: true);
            });
            // The back key does what Continue does, once Continue shows; not while sell or swap
            // must be chosen.
            SetBackButtonFunction(btnContinue);

            panelDecision.gameObject.SetActive(false);

            // The price is fetched as soon as the popup opens, so it is usually shown before the
            // decision panel slides in.
            PlayFabController.CalculateSellPrice(unlockedCricketer, tokenAmounts[0], (cost) => {
                PlayFabController.CloseLoadingScreen();
                txtSellPrice.text = cost.ToString("n0");
            });

            btnDecisionSell.onClick.RemoveAllListeners();
            btnDecisionSell.onClick.AddListener(() =>
            {
                // Sells the new cricketer using its held count. On success its tokens leave the
                // squad, bringing the kind count back down. A failure only logs, and the popup
                // stays open.
                PlayFabController.SellPlayer(unlockedCricketer, tokenAmounts[0], (success) =>
                {
                    PlayFabController.CloseLoadingScreen();
                    if (success)
                    {
                        CC.Campaign.squad.RemovePlayerTokens(unlockedCricketer);
                        MenuSystemController.Instance.menuSystem.ClosePopupMenu(doPopSound: false, autoContinue: true, hideAllPanels: true);
                    }
                    else
                    {
                        Debug.LogError("FAILED SELLING PLAYER");
                    }
                });
            });

            btnDecisionSwap.onClick.RemoveAllListeners();
            btnDecisionSwap.onClick.AddListener(() =>
            {
                OpenPanelSwap();
            });

            panelSwap.gameObject.SetActive(false);

            // The new cricketer is left out of the list, so the token cards list only the squad's
            // other kinds.
            LoadPlayerTokens(unlockedCricketer.index);

            btnConfirmSwap.gameObject.SetActive(false);
            // This card also calls TokenChosenForSwap, so choosing it and confirming removes the
            // new cricketer's own tokens.
            cricketerCard.Set(unlockedCricketer, TokenChosenForSwap, tokenAmounts[0], tokenAmounts[1]);

            btnCancelSwap.onClick.RemoveAllListeners();
            btnCancelSwap.onClick.AddListener(() =>
            {
                ClosePanelSwap();
            });

            ClosePanelSwap();

        }

        void OpenPanelDecision()
        {
            panelDecision.gameObject.SetActive(true);
            // Starts 1000 units below and rises to 0 over 1.2 seconds after a 1-second delay, once
            // the reveal has begun.
            panelDecision.transform.localPosition = new Vector3(0, -1000);
            panelDecision.transform.DOLocalMoveY(0, 1.2f).SetDelay(1f).SetEase(Ease.InOutCirc);
        }

        void OpenPanelSwap()
        {
            panelSwap.gameObject.SetActive(true);
        }

        void ClosePanelSwap()
        {
            panelSwap.gameObject.SetActive(false);
        }

        /// <summary>
        /// Each choice rebinds Confirm, so only the last card picked is removed.
        /// </summary>
        void TokenChosenForSwap(DCricketer chosenCricketer)
        {
            btnConfirmSwap.gameObject.SetActive(true);
            btnConfirmSwap.onClick.RemoveAllListeners();
            btnConfirmSwap.onClick.AddListener(() =>
            {
                CC.Campaign.squad.RemovePlayerTokens(chosenCricketer);
                MenuSystemController.Instance.menuSystem.ClosePopupMenu(doPopSound: false, autoContinue: true, hideAllPanels: true);
            });
        }

        /// <summary>
        /// Fills the child cards in order with every token kind except ignoreKey, and clears
        /// leftover cards with null. With four other kinds and six cards, the last two cards are
        /// empty. Kinds beyond the card count are not shown.
        /// </summary>
        void LoadPlayerTokens(int ignoreKey = -1)
        {
            List<int> tempTokenKeys = new List<int>();
            foreach (int key in CC.Campaign.squad.GetPlayerTokenDict().Keys)
            {
                if (key != ignoreKey) tempTokenKeys.Add(key);
            }
            Debug.Log("TOKENS? " + tempTokenKeys.Count);

            UI_CampaignCricketerCard[] cards = tokenCardsParent.GetComponentsInChildren<UI_CampaignCricketerCard>();
            int i = 0;
            foreach (UI_CampaignCricketerCard btnCard in cards)
            {
                if (i < tempTokenKeys.Count)
                {
                    int tokenIndex = tempTokenKeys[i];
                    btnCard.Set(DCricketer.GetByIndex(tokenIndex), TokenChosenForSwap,
                          CC.Campaign.squad.GetPlayerTokenDict()[tokenIndex],
                          Squad.MAXTOKENS);
                }
                else
                {
                    btnCard.Set(null, null, 0, 0);
                }
                i++;
            }
            base.Focus();
        }
    }
}
