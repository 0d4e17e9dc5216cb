/*
 * Shows a row of free-agent pack buttons and lets the player spend gold on one of them. When the
 * menu first opens, each button gets a random pack type. Clicking a pack builds three cricketers
 * for that slot once and caches them in dictChosenCricketer, so reopening the same slot shows the
 * same roll. The click then fills the confirm panel's cards, price and overall range, and wires
 * the buy button. A successful server purchase marks the slot unavailable, and Focus turns that
 * into a disabled button. Watching a reward video clears the cache and rolls new packs.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;
using System.Linq;

namespace AS
{
    public class Menu_FreeAgents : MenuGroup
    {

        [Header("Packs")]
        public UI_FreeAgentPackButton[] packs;
        public List<PlayerPackSprite> sprPacks;
        public UI_Button btnRefresh;

        [Header("Confirm Panel")]
        public Image panel_Confirm;
        public Image imgCardPack;
        public UI_Button btnClosePanel;
        public UI_Button btnBuyPack;
        public Text txtPackPriceGold;
        public Text txtPackHeading;
        public Text txtPackDescription;
        public List<UI_CampaignCricketerCard> chanceCards;

        /// <summary>
        /// One flag per slot in packs. Open replaces this array with one sized to packs, so these
        /// six starting values only matter before the first Open.
        /// </summary>
        private bool[] packAvailable = new bool[] { true, true, true, true, true, true };
        private List<DCricketer> chosenCricketers;
        /// <summary>
        /// Keyed by slot index rather than pack type, so two slots showing the same type still roll
        /// different cricketers. Only RefreshPacks clears it.
        /// </summary>
        private Dictionary<int, List<DCricketer>> dictChosenCricketer = new Dictionary<int, List<DCricketer>>(); 
        private int chosenPackIndex;
        private PlayerPackSprite chosenPackType;
        /// <summary>
        /// Stops Open from rerolling, so leaving and returning keeps the same packs until
        /// RefreshPacks resets the flag.
        /// </summary>
        private bool hasSetNewPacks;
        private string packID;
        /// <summary>
        /// Set by SetMinMax. Used both as the range for the existing-token pick and in the panel
        /// description.
        /// </summary>
        private int packOverallMin;
        private int packOverallMax;

        #region MENU

        public override void Open(params object[] parameters)
        {
            base.Open(parameters);
            if (!hasSetNewPacks)
            {
                packAvailable = new bool[packs.Length];

                for (int i = 0; i < packs.Length; i++)
                {
                    packAvailable[i] = true;
                    int rand = Random.Range(0, sprPacks.Count);
                    PlayerPackSprite pack = sprPacks[rand];
                    // slot copies i because a C# for loop shares one variable across iterations.
                    // Capturing i directly would make every button report packs.Length when
                    // clicked.
                    int slot = i;
                    packs[i].Setup(pack.sprite, () => {
                        chosenPackIndex = slot;
                        OnPackClicked(pack);
                    });
                }
                hasSetNewPacks = true;
                CC.career.CurrencyCheck(true);
            }

            // Cleared before adding because Open runs again on every refresh. Without the clear,
            // one press would start several ad requests.
            btnRefresh.onClick.RemoveAllListeners();
            btnRefresh.onClick.AddListener(() => {
                TryRefreshPacks();
            });
        }

        public override void Focus()
        {

            // Slots bought through BuyPack come back disabled. PanelClose hides any confirm panel
            // left open from before.
            for (int i = 0; i < packs.Length; i++)
            {
                packs[i].interactable = packAvailable[i];
            }

            PanelClose();
            base.Focus();
        }

        #endregion

        #region METHODS

        /// <summary>
        /// The button's closure must set chosenPackIndex before calling this, because both the
        /// cache lookup and the later BuyPack read it.
        /// </summary>
        void OnPackClicked(PlayerPackSprite chosenPack)
        {
            chosenPackType = chosenPack;

            //CHANCE TO GET EXISTING PLAYER
            bool getExistingToken = Random.value < PlayFabController.percentageChanceOfGettingExistingToken;

            //CHOOSE RANDOM RARITY CRICKETERS
            if (dictChosenCricketer.ContainsKey(chosenPackIndex))
            {
                // A slot opened before reuses its list, so closing and reopening the panel cannot
                // reroll the cricketers or the existing-token swap.
                chosenCricketers = dictChosenCricketer[chosenPackIndex];
            }
            else
            {

                // Called here because packOverallMin and packOverallMax feed GetRandomToken
                // further down.
                SetMinMax(chosenPack);

                switch (chosenPack.packType)
                {
                    case eFreeAgentPack.Bronze:
                        // The last argument is the span from the normal tier's threshold to the
                        // rare tier's max. For example, a Bronze threshold of 50 and a BronzeRare
                        // maxValue of 64 give 14.
                        chosenCricketers = CC.Campaign.CreatePack(3,
                            Data.PlayerCardType.BronzeRare.maxValue,
                           1,
                           Data.PlayerCardType.BronzeRare.maxValue - Data.PlayerCardType.Bronze.threshold);
                        break;
                    case eFreeAgentPack.Silver:
                        chosenCricketers = CC.Campaign.CreatePack(3,
                            Data.PlayerCardType.SilverRare.maxValue,
                           1,
                            Data.PlayerCardType.SilverRare.maxValue - Data.PlayerCardType.Silver.threshold);
                        break;
                    case eFreeAgentPack.Gold:
                        chosenCricketers = CC.Campaign.CreatePack(3,
                            Data.PlayerCardType.GoldRare.maxValue,
                           3,
                            Data.PlayerCardType.GoldRare.maxValue - Data.PlayerCardType.Gold.threshold);
                        break;
                    case eFreeAgentPack.Dorvonia:
                        chosenCricketers = CC.Campaign.CreatePack(3,
                            Data.PlayerCardType.Dorvonia.maxValue,
                           3,
                            Data.PlayerCardType.Dorvonia.maxValue - Data.PlayerCardType.Dorvonia.threshold);
                        break;
                    case eFreeAgentPack.Legendary:
                        // Unlike the other tiers, Legendary passes fixed values rather than a span
                        // derived from thresholds.
                        chosenCricketers = CC.Campaign.CreatePack(3,
                            Data.PlayerCardType.Legendary.maxValue,
                            0, 10);
                        break;
                    default:
                        Debug.LogError("ERROR: COULDNT FIND PACK TYPE SO RANDOM 3 CRICKETERS TO UNPACK");
                        // Logs the error but still builds a pack, so the panel can open.
                        chosenCricketers = CC.Campaign.CreatePack(3, 85, 2, 10);
                        break;
                }

                //REPLACE ONE CRICKETER WITH EXISTING TOKEN CRICKETER
                if (getExistingToken)
                {
                    // Asks the squad for a token cricketer inside this pack's overall range. When
                    // it returns null, the rolled list stays unchanged.
                    DCricketer existingCricketer = CC.Campaign.squad.GetRandomToken(packOverallMin, packOverallMax);
                    if (existingCricketer != null)
                    {
                        Debug.Log("CHOSEN EXISTING PLAYER!");
                        // The last entry is the one replaced, so the pack keeps exactly three
                        // cricketers.
                        chosenCricketers.RemoveAt(chosenCricketers.Count - 1);
                        chosenCricketers.Add(existingCricketer);
                    }
                }

                dictChosenCricketer.Add(chosenPackIndex, chosenCricketers);
            }

            //SORT EXISTING PLAYERS LAST, OTHERS BY LOWEST OVERALL FIRST
            List<DCricketer> cricketerList = chosenCricketers;
            // cricketerList is the same list object as the cached one, so this sort reorders the
            // cache in place. For overalls 70 and 62 plus one token cricketer, the result is 62,
            // 70, then the token cricketer.
            cricketerList.Sort((a, b) =>
            {
                //FIRST CRICKETER IN TOKEN LIST
                if (CC.Campaign.squad.GetPlayerTokenDict().ContainsKey(a.index))
                {
                    return 1;
                }
                //SECOND CRICKETER IN TOKEN LIST
                else if (CC.Campaign.squad.GetPlayerTokenDict().ContainsKey(b.index))
                {
                    return -1;
                }
                else
                {
                    return a.GetOvr().CompareTo(b.GetOvr());
                }
            });

            //SET LIST ON CARDS
            for (int i = 0; i < Mathf.Min(chanceCards.Count, cricketerList.Count); i++)
            {
                // Token cricketers show their current count against Squad.MAXTOKENS. Everyone else
                // passes 0 and 0.
                if (CC.Campaign.squad.GetPlayerTokenDict().ContainsKey(cricketerList[i].index))
                {
                    chanceCards[i].Set(cricketerList[i],
                        null,
                        CC.Campaign.squad.GetPlayerTokenDict()[cricketerList[i].index],
                        Squad.MAXTOKENS);
                }
                else
                {
                    chanceCards[i].Set(cricketerList[i], null, 0, 0);
                }
            }


            imgCardPack.sprite = chosenPack.sprite;
            // Needed again because a cached pack skips the earlier call, which would leave the
            // range from whichever pack was rolled last.
            SetMinMax(chosenPack);

            txtPackHeading.text = chosenPack.packType.ToString() + " PACK";
            txtPackDescription.text = string.Format("Contains players with an overall ranging from {0} to {1}.\nUp to 3 players can be purchased in a pack.", packOverallMin, packOverallMax);



            // Stored in a field so the buy handler below reads the id of the pack now on screen.
            packID = GetPackId(chosenPack);
            //DEBUG
            Debug.Log("PACK PRICE FOR " + packID + ": IS " + CC.career.FreeAgentPackPrices[packID]);

            // "n0" formats with no decimals and culture group separators; in en-US, 12500 shows as
            // "12,500".
            txtPackPriceGold.text =
                CC.career.FreeAgentPackPrices[packID].ToString("n0");
            btnBuyPack.onClick.RemoveAllListeners();
            btnBuyPack.onClick.AddListener(() =>
            {
                // Gold is checked locally before asking the server. Without enough gold, the
                // buy-packs popup opens instead.
                if (!string.IsNullOrEmpty(packID)
                 && CC.career.HasGold(CC.career.FreeAgentPackPrices[packID]))
                {
                    // The server decides the purchase. Only on success are the slot marked used
                    // and the career saved; a refusal sends the player to the buy-packs popup.
                    PlayFabController.BuyFreeAgentPack(packID, (success) =>
                    {
                        PlayFabController.CloseLoadingScreen();
                        if (success)
                        {
                            BuyPack();
                            CC.Instance.Save();
                        }
                        else
                        {
                            Debug.LogWarning("COULDNT BUYOUT PLAYER!");
                            MenuSystemController.Instance.PopupBuyPacks();
                        }
                    });
                }
                else
                {
                    MenuSystemController.Instance.PopupBuyPacks();
                }
            });

            PanelOpen();
            btnClosePanel.onClick.RemoveAllListeners();
            btnClosePanel.onClick.AddListener(() =>
            {
                PanelClose();
            });

        }

        /// <summary>
        /// Looks up the card type whose name matches the pack enum. Min is its threshold and max is
        /// its maxValue, except that Bronze, Silver and Gold extend max to their Rare tier's
        /// maxValue, so the range covers both normal and rare cards.
        /// </summary>
        void SetMinMax(PlayerPackSprite chosenPack)
        {
            DataTypes.PlayerCardType cardType = Data.PlayerCardType[chosenPack.packType.ToString()];
            packOverallMin = cardType.threshold;
            packOverallMax = cardType.maxValue;

            //SPECIAL TYPES
            if (cardType == Data.PlayerCardType.Bronze)
            {
                packOverallMax = Data.PlayerCardType.BronzeRare.maxValue;
            }
            else if (cardType == Data.PlayerCardType.Silver)
            {
                packOverallMax = Data.PlayerCardType.SilverRare.maxValue;
            }
            else if (cardType == Data.PlayerCardType.Gold)
            {
                packOverallMax = Data.PlayerCardType.GoldRare.maxValue;
            }
        }

        /// <summary>
        /// Maps the pack type to the item id used for both the price lookup and the server
        /// purchase.
        /// </summary>
        string GetPackId(PlayerPackSprite chosenPack)
        {
            string packId = string.Empty;
            switch (chosenPack.packType)
            {
                case eFreeAgentPack.Legendary:
                    packId = "freeAgentPackLegendary";
                    break;
                case eFreeAgentPack.Dorvonia:
                    packId = "freeAgentPackDorvonia";
                    break;
                case eFreeAgentPack.Gold:
                    packId = "freeAgentPackGold";
                    break;
                case eFreeAgentPack.Silver:
                    packId = "freeAgentPackSilver";
                    break;
                case eFreeAgentPack.Bronze:
                    packId = "freeAgentPackBronze";
                    break;
            }
            return packId;
        }

        /// <summary>
        /// Clearing the flag makes Focus disable this slot's button when the menu returns. The
        /// popup receives the same cricketers shown in the panel.
        /// </summary>
        void BuyPack()
        {
            packAvailable[chosenPackIndex] = false;
            MenuSystemController.Instance.PopupOpenTokenPack(chosenCricketers, chosenPackType);
        }

        /// <summary>
        /// Packs are only rerolled after a successful reward video. If no ad is ready, or
        /// SCAdvertisement has no instance, a dialog is shown instead.
        /// </summary>
        void TryRefreshPacks()
        {
            if (SCAdvertisement.Instance != null && SCAdvertisement.Instance.isRewardVideoReady())
            {
                SCAdvertisement.Instance.ShowRewardVideo((success) =>
                {
                    if (success) RefreshPacks();
                }, null);
            }
            else
            {
                MenuSystemController.Instance.ShowDialog("NO ADS AVAILABLE", "Try again later for more ads", "OK");
            }
        }

        /// <summary>
        /// The flag and cache must be reset before Open, otherwise Open keeps the old pack types
        /// and the clicks return the old cricketers. Open also re-enables every slot.
        /// </summary>
        void RefreshPacks()
        {
            hasSetNewPacks = false;
            dictChosenCricketer.Clear();
            MenuSystemController.Instance.menuSystem.ReloadScreen();
            Open();
        }

        void PanelOpen()
        {
            panel_Confirm.gameObject.SetActive(true);
        }

        void PanelClose()
        {
            panel_Confirm.gameObject.SetActive(false);
        }

        #endregion

    }

    [System.Serializable]
    public class PlayerPackSprite
    {
        public eFreeAgentPack packType;
        public Sprite sprite;
    }
}
