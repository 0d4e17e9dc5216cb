/*
 * Popup for a squad cricketer whose tokens are incomplete: it offers to buy the missing tokens
 * with gold, to sell the tokens held, or to go to free agents. Open computes the missing count and
 * a local price estimate. It then asks PlayFabController for the real buyout cost and sell price
 * and updates the labels when the callbacks arrive. BuyPlayer spends gold only after the server
 * buyout succeeds.
 */
using UnityEngine;
using UnityEngine.UI;

namespace AS
{
    public class Menu_FastTrackTokens : MenuGroup
    {
        public UI_CampaignCricketerCard cricketer;
        public UI_CampaignCricketerCard cricketer1;
        public Text txtGoldPrice;
        public UI_Button btnBuy;
        public UI_Button btnSell;
        public Text txtSellPrice;
        public UI_Button btnFreeAgents;
        public Text txtBuyTokens;

        DCricketer chosenCricketer;
        int fastTrackPrice;
        int tokensRequired;

        public override void Open(params object[] parameters)
        {
            base.Open(parameters);

            chosenCricketer = (DCricketer)parameters[0];

            int[] tokenData = CC.Campaign.squad.GetTokenCounts(chosenCricketer.index);

            // tokenData[1] minus tokenData[0] is the number of tokens to buy; e.g. 5 and 3 give 2,
            // labelled "Buy 2 tokens", while 1 drops the plural.
            tokensRequired = tokenData[1] - tokenData[0];
            // This local estimate is shown until the server cost arrives: OVR 70 with 2 tokens
            // gives 70 * 25 * 2 = 3500.
            fastTrackPrice = chosenCricketer.GetOvr() * 25 * tokensRequired;

            txtBuyTokens.text = "Buy "+ tokensRequired+" token"+ (tokensRequired>1 ? "s" : string.Empty);

            cricketer1.gameObject.SetActive(false);

            cricketer1.Set(chosenCricketer, null, 0, 0);
            // The second card appears only once at least two tokens are held.
            if (tokenData[0]>=2){
                cricketer1.gameObject.SetActive(true);
            }

			PlayFabController.CheckBuyoutCost (chosenCricketer, tokensRequired, (cost) => {
				PlayFabController.CloseLoadingScreen ();
				// The callback also overwrites fastTrackPrice, so BuyPlayer charges the server
				// cost. If the callback runs before the label line below, that line just writes
				// the same value again.
				fastTrackPrice = cost;
				txtGoldPrice.text = fastTrackPrice.ToString ("n0");
			});

            cricketer.Set(chosenCricketer, null, 0,0);
            txtGoldPrice.text = fastTrackPrice.ToString("n0");
            btnBuy.onClick.RemoveAllListeners();
            btnBuy.onClick.AddListener(()=> { BuyPlayer(); });

            PlayFabController.CalculateSellPrice(chosenCricketer, tokenData[0], (cost) =>
            {
                PlayFabController.CloseLoadingScreen();
                txtSellPrice.text = cost.ToString("n0");
            });

            btnSell.onClick.RemoveAllListeners();
            btnSell.onClick.AddListener(()=> {
                // tokenData was read when Open ran, so the sale uses that token count.
                PlayFabController.SellPlayer(chosenCricketer, tokenData[0], (success) =>
                {
                    PlayFabController.CloseLoadingScreen();
                    if (success)
                    {
                        CC.Campaign.squad.RemovePlayerTokens(chosenCricketer);                        
                        MenuSystemController.Instance.menuSystem.ClosePopupMenu(false,true,true);
                    }
                    else
                    {
                        Debug.LogError("FAILED SELLING PLAYER");
                    }
                });
            });

            btnFreeAgents.onClick.RemoveAllListeners();
            btnFreeAgents.onClick.AddListener(()=> {
                MenuSystemController.Instance.menuSystem.CloseCurrentMenu();
                MenuSystemController.Instance.GoToFreeAgents();
            });
        }

        void BuyPlayer()
        {
            // Gold is checked locally before the server call; without enough gold the player is
            // sent to the packs popup.
            if (CC.career.HasGold(fastTrackPrice))
            {
                PlayFabController.BuyoutPlayer(chosenCricketer, tokensRequired, (success) =>
                {
                    PlayFabController.CloseLoadingScreen();
                    if (success)
                    {
                        for (int i = 0; i < tokensRequired; i++)
                        {
                            // Tokens are added one at a time, tokensRequired times. Then the gold
                            // is withdrawn and the career saved before the token-swap popup opens.
                            CC.Campaign.squad.AddPlayerToken(chosenCricketer.index);
                           
                        }

                        CC.career.WithdrawGold(fastTrackPrice);

                        CC.Instance.Save();
                        MenuSystemController.Instance.menuSystem.CloseCurrentMenu();
						MenuSystemController.Instance.PopupTokenSwap (chosenCricketer);
                    }
                    else
                    {
                        Debug.LogWarning("COULDNT BUYOUT PLAYER!");
                        MenuSystemController.Instance.ReloadScreen();
                    }
                });
            }
            else
            {
                MenuSystemController.Instance.PopupBuyPacks();
            }
        }
    }

}
