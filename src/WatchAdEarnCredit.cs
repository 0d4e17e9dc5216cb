/*
 * Offers rewarded and interstitial ads and pays out credits when a reward video finishes. Awake
 * hides or disables the control when no reward video is ready. The Trigger methods start a video
 * with a callback that credits a fixed 25 or the extra CR for the last match. TriggerPostGameAd
 * shows an interstitial only on some matches, using a static counter shared by every instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class WatchAdEarnCredit : MonoBehaviour
{
    public GameObject noAdsLeft;
    public bool disableButton;
    public Text crValueText;
    /// <summary>
    /// Static, so the count carries across instances and scene loads for the whole session.
    /// </summary>
    public static int matchesTriggerPostGame = 0;

    public Text rewardAmount;
    public GameObject rewardCompleteGameObject;
	
    /// <summary>
    /// Written by TriggerDoubleCR before the video starts and read later by the DoubleCR callback.
    /// </summary>
    static int lastAdReward = 0;

    // Use this for initialization
    void Awake()
    {
        if (SCAdvertisement.Instance != null)
        {
            // If no ad ready, disable
            if (!SCAdvertisement.Instance.isRewardVideoReady())
            {
                if (noAdsLeft != null)
                    noAdsLeft.SetActive(true);

				// Keeps the control visible but disabled only when disableButton is set and a
				// Button exists; otherwise the whole object is hidden.
				if (disableButton && GetComponent<Button>())
                    GetComponent<Button>().interactable = false;
				else 
                	gameObject.SetActive(false);
            }

            if (crValueText != null)
            {
                int crAmount = PlayerData.xpa.GetLastMatchCR();
                // Shows only the extra credits beyond what was already earned: 40 CR with a
                // multiplier of 2 gives 80 - 40, shown as "+40 CR".
                crValueText.text = "+" + ((crAmount*ServerSettings.GetInt(ServerSettings.COINSMULTIPLIER)) - crAmount)+" CR";
            }
        }
    }

    public void Trigger25()
    {
        if (SCAdvertisement.Instance != null && SCAdvertisement.Instance.isRewardVideoReady())
        {
            if (GoogleAnalyticsV4.instance != null)
                GoogleAnalyticsV4.instance.LogEvent("Ads", "RewardVideoStart", "25CR", 1);

            SCAdvertisement.Instance.ShowRewardVideo(VideoFinished);
        }
    }

    public void TriggerDoubleCR()
    {
        if (SCAdvertisement.Instance != null && SCAdvertisement.Instance.isRewardVideoReady())
        {
            int crAmount = PlayerData.xpa.GetLastMatchCR();
            // Stored now so the callback pays the same amount this label showed, even if the
            // values change while the video plays.
            lastAdReward = (crAmount * ServerSettings.GetInt(ServerSettings.COINSMULTIPLIER)) - crAmount;

            SCAdvertisement.Instance.ShowRewardVideo(DoubleCR);
        
            if (GoogleAnalyticsV4.instance != null)
                GoogleAnalyticsV4.instance.LogEvent("Ads", "RewardVideoStart", "DoubleCR", crAmount);
        }
    }
	
	public void TriggerPostGameAd()
	{
		if(SCAdvertisement.Instance != null)
        {
            if (SCAdvertisement.Instance.isInterstitialReady())
            {
               // With the counter starting at 0 and a modulo of 3, ads appear on the 1st, 4th, 7th
               // call.
               if (matchesTriggerPostGame % ServerSettings.GetIntOne(ServerSettings.ADSAFTERMATCHMODULO) == 0)
                {
                    Debug.Log("ADS Show ad after game");
                    SCAdvertisement.Instance.ShowInterstitial();

                    if (GoogleAnalyticsV4.instance != null)
                        GoogleAnalyticsV4.instance.LogEvent("Ads", "Interstitial", "AfterMatch", 1);
                }
            }

            // Counts every call while the ad instance exists, even when no interstitial was ready,
            // so skipped matches still advance the cycle.
            matchesTriggerPostGame++;
			SCAdvertisement.Instance.RequestInterstitial();
		}
	}

    void VideoFinished(bool success)
    {
        if (success)
        {
            if (GoogleAnalyticsV4.instance != null)
                GoogleAnalyticsV4.instance.LogEvent("Ads", "RewardVideoSuccess", "25CR", 25);

            RewardComplete(25);
        }
    }

    void DoubleCR(bool success)
    {
        if (success)
        {
             if (GoogleAnalyticsV4.instance != null)
                GoogleAnalyticsV4.instance.LogEvent("Ads", "RewardVideoSuccess", "DoubleCR", lastAdReward);

            RewardComplete(lastAdReward);
        }
    }

    void RewardComplete(int amount)
    {
        // The save follows right after the credit is added, so the reward is written to storage at
        // once.
        PlayerData.credits += amount;
        SaveLoad.Save();

        rewardCompleteGameObject.SetActive(true);
        if (rewardAmount != null)
            rewardAmount.text = amount + " CR";
    }
}
