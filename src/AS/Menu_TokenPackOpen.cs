/*
 * Runs the reveal of a player-token pack: a row of covered cards, where the first reveal is free
 * and each further one costs gold at a price the server supplies. Open takes the option list and
 * pack sprite and wires Continue. Focus shows one card per option, starts the intro animation and
 * starts a coroutine that covers the cards and then unlocks them. A click leads to
 * UncoverCricketer, which reveals the next entry of a shuffled option list, grants the token and
 * refreshes the price. hasJustOpened stops Open and Focus from resetting the pack when the menu is
 * shown again before Continue is pressed.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


namespace AS
{
    public class Menu_TokenPackOpen : MenuGroup
    {
        public List<UI_CampaignCricketerCard> cards;
        public UI_Button btnContinue;
        public UI_Button btnSquad;
        /// <summary>
        /// Pack contents passed to Open; shuffled in place on the first reveal and then handed out
        /// in that order.
        /// </summary>
        List<DCricketer> cricketerOptions;
        List<DCricketer> cricketersBought = new List<DCricketer>();
        /// <summary>
        /// Indexes of cards already revealed, so the same card can't be uncovered twice.
        /// </summary>
        List<int> cricketersClicked = new List<int>();

        PlayerPackSprite playerPack;

        public Image imgPack;
        public Image GoldSecondL, GoldSecondM, GoldSecondR;

        public Text[] txtGoldPrices;

        /// <summary>
        /// Number of reveals so far: 0 means the next reveal is free, and the value also indexes
        /// the next option to hand out.
        /// </summary>
        int cricketersOpened;

        /// <summary>
        /// Price of the next paid reveal; the server callback in UpdateGoldRequirements writes it.
        /// </summary>
        int newGoldPrice;

        public Image panelChoose;

        public Animation gachaAnimation;

        /// <summary>
        /// Set once Focus has built the pack and cleared only by Continue, so returning to this
        /// menu from a popup keeps the current reveal state.
        /// </summary>
        bool hasJustOpened;

        public override void Open(params object[] parameters)
        {
            if (!hasJustOpened)
            {

                // parameters[0] is the option list and the optional parameters[1] is the pack
                // sprite; when they are absent, the values from the previous Open stay.
                if (parameters != null && parameters.Length > 0)
                {
                    cricketerOptions = (List<DCricketer>)parameters[0];

                    if (parameters.Length > 1)
                    {

                        playerPack = (PlayerPackSprite)parameters[1];
                        Debug.Log("SET PLAYER PACKS: " + playerPack.packType);
                    }
                }

                distanceOfTravel = 0;
                travelBaseTime = 0;
                travelAdditionalTimePerObject = 0;
                overrideDurationMultiplier = 0;

                btnContinue.onClick.RemoveAllListeners();
                btnContinue.onClick.AddListener(delegate
                {
                    // Clearing the flag lets the next Open and Focus rebuild the whole pack.
                    hasJustOpened = false;
                    MenuSystemController.Instance.menuSystem.ClosePopupMenu(false, true, true);
                });
                // The back key does what Continue does, once Continue shows.
                SetBackButtonFunction(btnContinue);
            }

            base.Open(parameters);
        }

        public override void Focus()
        {
            if (!hasJustOpened)
            {
                imgPack.sprite = playerPack.sprite;

                GoldSecondL.gameObject.SetActive(false);
                GoldSecondM.gameObject.SetActive(false);
                GoldSecondR.gameObject.SetActive(false);

                btnContinue.gameObject.SetActive(false);
                btnSquad.gameObject.SetActive(false);
                
                panelChoose.transform.localPosition = Vector3.zero;

                panelChoose.gameObject.SetActive(true);

                // With From, the panel moves from local y 2000 down to the zero position set just
                // above.
                panelChoose.transform.DOLocalMoveY(2000, 1.2f).From().SetEase(Ease.InOutExpo);

                cricketersOpened = 0;
                cricketersBought.Clear();
                cricketersClicked.Clear();
                gachaAnimation.Play(PlayMode.StopAll);

                // Cards stay non-interactable until this coroutine unlocks them.
                StartCoroutine(WaitThenMakeInteractable());

                hasJustOpened = true;

                for (int i = 0; i < cards.Count; i++)
                {
                    if (cricketerOptions.Count > i)
                    {
                        cards[i].gameObject.SetActive(true);
                        int cardIndex = i;
                        // A token the squad already holds gets a target of 3 and its current
                        // count from the token dictionary; otherwise both are zero.
                        int maxRequired = (CC.Campaign.squad.ContainsToken(cricketerOptions[i]) ? Squad.MAXTOKENS : 0);
                        int currentTokens = (maxRequired > 0) ? CC.Campaign.squad.GetPlayerTokenDict()[cricketerOptions[i].index] : 0;
                        Debug.Log("CUR MAX" + currentTokens +" : "+ maxRequired);

                        cards[i].Set(cricketerOptions[i], delegate (DCricketer c)
                        {
                            if (cricketersOpened > 0)
                            {
                                if (CC.career.HasGold(newGoldPrice))
                                {
                                    PlayFabController.BuyFreeAgentSecondTry(playerPack.packType, cricketersOpened, delegate (bool result)
                                    {
                                        PlayFabController.CloseLoadingScreen();
                                        UncoverCricketer(cardIndex);
                                    });
                                }
                                else
                                    MenuSystemController.Instance.PopupBuyPacks();
                            }
                            else
                            {
                                UncoverCricketer(cardIndex);

                            }
                        },currentTokens, maxRequired);

                        // Every card starts locked; WaitThenMakeInteractable enables the cards
                        // about six seconds later.
                        cards[i].SetInteractable(false);
                    }
                    else
                    {
                        // Cards beyond the option count are hidden; for example, two options leave
                        // the third card switched off.
                        cards[i].gameObject.SetActive(false);
                    }
                }

                btnSquad.onClick.RemoveAllListeners();
                btnSquad.onClick.AddListener(delegate
                {
                    MenuSystemController.Instance.GoToSquad();
                });
            }

            base.Focus();
        }

        IEnumerator WaitThenMakeInteractable()
        {
            // Waits five seconds, shows every cover, waits one more second, then makes all cards
            // clickable.
            yield return new WaitForSeconds(5);

            for (int i = 0; i < cards.Count; i++)
            {
                cards[i].ShowCover();
            }

            yield return new WaitForSeconds(1);

            for (int i = 0; i < cards.Count; i++)
            {
                cards[i].SetInteractable(true);
            }

        }


        void UpdateGoldRequirements()
        {
            // The server price depends on the pack type and the number of reveals done so far.
            // Each price label gets the cost with group separators, for example 1500 shows as
            // 1,500 in an English culture.
            PlayFabController.GetFreeAgentSecondTryPrice(playerPack.packType,cricketersOpened, delegate(int cost)
            {
                newGoldPrice = cost;

                for (int i = 0; i < txtGoldPrices.Length; i++)
                {
                    txtGoldPrices[i].text = cost.ToString("n0");
                }
            });
        }

        void UncoverCricketer(int cardIndex)
        {
            // Clicking a card that is already revealed does nothing.
            if (cricketersClicked.Contains(cardIndex) == false)
            {
                if (cricketersOpened == 0)
                {
                    // The reverse and shuffle happen only on the first reveal, so the order is
                    // fixed from then on. The clicked card shows entry 0 of the new order, not the
                    // player it displayed before.
                    cricketerOptions.Reverse();
                    cricketerOptions = Shuffle(cricketerOptions);
                    DCricketer c = cricketerOptions[0];
                    cards[cardIndex].Set(c, null);
                    cards[cardIndex].HideCover();
                    GotPlayer(c);
                    cricketersOpened++;
                    cricketersClicked.Add(cardIndex);

                    btnContinue.gameObject.SetActive(true);

                    GoldSecondL.gameObject.SetActive(true);
                    GoldSecondM.gameObject.SetActive(true);
                    GoldSecondR.gameObject.SetActive(true);

                    UpdateGoldRequirements();
                }
                else
                {
                    //check if we have enough gold
                    if (CC.career.HasGold(newGoldPrice))
                    {
                        // Each paid reveal takes the next entry in the shuffled order, whichever
                        // card is clicked; for example, the second reveal always gets entry 1.
                        DCricketer c = cricketerOptions[cricketersOpened];
                        cards[cardIndex].Set(c, null);
                        cards[cardIndex].HideCover();
                        GotPlayer(c);
                        cricketersOpened++;
                        cricketersClicked.Add(cardIndex);
                        UpdateGoldRequirements();

                        CC.career.WithdrawGold(newGoldPrice);
                    }
                    else //popup to get more gold
                    {
                        MenuSystemController.Instance.PopupBuyPacks();
                    }

                }

                //ghost text buttons after purchase
                HideGoldPrompt(cardIndex);

            }

        }

        /// <summary>
        /// Each revealed player is added to cricketersBought, credited to the squad as a token and
        /// announced with a popup.
        /// </summary>
        void GotPlayer(DCricketer cricketer)
        {
            cricketersBought.Add(cricketer);

            CC.Campaign.squad.AddPlayerToken(cricketer.index);

            MenuSystemController.Instance.PopupPlayerToken(cricketer);
        }

        void HideGoldPrompt(int index)
        {
            // Maps cards 0, 1 and 2 to the left, middle and right price prompts; any other index
            // hides nothing.
            switch (index)
            {
                case 0: GoldSecondL.gameObject.SetActive(false); break;
                case 1: GoldSecondM.gameObject.SetActive(false); break;
                case 2: GoldSecondR.gameObject.SetActive(false); break;
            }
        }

        public List<T> Shuffle<T>(List<T> list)
        {
            // Fisher–Yates shuffle done in place: walking from the end, each slot swaps with a
            // random slot at or before it, and the same list object is returned.
            System.Random rnd = new System.Random();
            for (var i = list.Count; i > 1; i--)
            {
                int j = rnd.Next(i); // 0 <= j <= i-1
                T tmp = list[j];
                list[j] = list[i - 1];
                list[i - 1] = tmp;
            }
            return list;
        }


    }
}
