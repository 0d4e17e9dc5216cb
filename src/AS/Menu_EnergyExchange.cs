/*
 * Shows the gold on offer for an energy exchange; Open needs the claim count as an int first
 * parameter and shows one gold per claim.
 */
using UnityEngine;
using UnityEngine.UI;

namespace AS
{
    public class Menu_EnergyExchange : MenuGroup
    {
        public Button btnWatchAd;
        public Button btnBuyGold;

        public Text txtGoldAmount;

        public override void Open(params object[] parameters)
        {
            base.Open(parameters);

            int numClaims = (int)parameters[0];

            int availableGold = numClaims * 1;
            txtGoldAmount.text = availableGold + "";
        }


    }


}
