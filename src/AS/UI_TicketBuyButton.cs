/*
 * Shows a formatted gold price, then passes the remaining arguments to the four-argument Setup.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;

namespace AS {
    public class UI_TicketBuyButton : UI_GoldPackButton  {

        public Text txtGoldPrice;

        public void Setup(int gold, DateTime timeWhenUnlock, bool isAdEnabled, Action onPurchased, int goldPrice) {
            // "n0" adds group separators and no decimals, e.g. 1500 becomes "1,500" under en-US
            // culture.
            txtGoldPrice.text = goldPrice.ToString ("n0");
            Setup (gold, timeWhenUnlock, isAdEnabled, onPurchased);
        }
    }
}
