/*
 * Gold reward button with three modes chosen in Setup: watch a rewarded ad, wait for a countdown,
 * or claim now. A successful ad and a claim click both end in onPurchased. Update keeps the
 * countdown text current and, once unlockTime has passed, switches the button to claiming.
 */
using DG.Tweening;
using System;
using UI;
using UnityEngine;
using UnityEngine.UI;


public class UI_GoldPackButton : Button
{

    public Text txtGoldAmount;
    public Text txtWhenHow;

    /// <summary>
    /// DateTime.MaxValue means there is no timer; any other value drives Update, whichever mode
    /// Setup chose.
    /// </summary>
    DateTime unlockTime;
    int goldAmount;
    Action onPurchased;

    public virtual void Setup(int gold, DateTime timeWhenUnlock, bool isAdEnabled,Action onPurchased)
    {
        this.unlockTime = timeWhenUnlock;
        this.goldAmount = gold;

        if (txtGoldAmount != null)
            txtGoldAmount.text = gold.ToString("n0");

        this.onPurchased = onPurchased;
        if (isAdEnabled)
        {
            // When no rewarded video is ready, the button is disabled with a waiting message
            // instead of offering the ad.
            if (SCAdvertisement.Instance != null && SCAdvertisement.Instance.isRewardVideoReady())
            {
                interactable = true;
                txtWhenHow.text = "WATCH AD";
                /* set click */
                onClick.RemoveAllListeners();
                onClick.AddListener(delegate { SCAdvertisement.Instance.ShowRewardVideo(AfterWatchAd, null); });
            }
            else
            {
                txtWhenHow.text = "MORE ADS SOON";
                interactable = false;
            }
        }
        else if (timeWhenUnlock != DateTime.MaxValue)
        {
            TimeSpan ts = timeWhenUnlock.Subtract(DateTime.Now);
            // Uses total hours, so 26 h 5 min 9 s shows as 26:05:09. Listeners are cleared so the
            // button does nothing until Update sees the time pass.
            txtWhenHow.text = ((int)ts.TotalHours).ToString("00") + ":" + ts.Minutes.ToString("00") + ":" + ts.Seconds.ToString("00");
            onClick.RemoveAllListeners();
        }
        else
        {
            txtWhenHow.text = "CLAIM!";

            onClick.RemoveAllListeners();
            onClick.AddListener(delegate { PurchaseGold(); });

        }
    }

    void AfterWatchAd(bool success)
    {
        // Only a successful ad reports to PlayFabController and grants the gold; a failure is only
        // logged.
        if (success)
        {
            AS.PlayFabController.EndWatchAd();
            PurchaseGold();
        }
        else
            Debug.LogError("ERROR WATCH AD FAIL");

    }

    void PurchaseGold()
    {

        if (onPurchased != null)
            onPurchased();

    }

    private void Update()
    {
        if (unlockTime != DateTime.MaxValue)
        {
            TimeSpan ts = unlockTime.Subtract(DateTime.Now);
            if (ts.TotalSeconds > 0)
            {
                if (txtWhenHow)
                    txtWhenHow.text = ((int)ts.TotalHours).ToString("00") + ":" + ts.Minutes.ToString("00") + ":" + ts.Seconds.ToString("00");
            }
            else
            {
                if (txtWhenHow)
                    txtWhenHow.text = "CLAIM!";

                // This branch runs on every frame after the unlock time, but removing listeners
                // first leaves exactly one handler bound.
                onClick.RemoveAllListeners();
                onClick.AddListener(delegate { PurchaseGold(); });
            }

        }
    }


}
