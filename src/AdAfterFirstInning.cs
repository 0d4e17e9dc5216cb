/*
 * Shows an interstitial ad after an innings when server settings allow it, then in every case
 * calls Trigger on the OnClickGoScene component of the same GameObject. Awake requests an ad up
 * front; Trigger, run by Update once waitTime runs out or called directly, counts innings in a
 * static counter shared by all instances and decides whether to show the ad.
 */
using UnityEngine;

public class AdAfterFirstInning : MonoBehaviour
{
	public bool useWait;
	public static int adsInSession = 0;
    void Awake()
    {
        // Request a new interstital
        if (SCAdvertisement.Instance != null)
            SCAdvertisement.Instance.RequestInterstitial();
    }
	void Update()
	{
		if (useWait)
		{
			if (waitTime < 0f)
			{
				Trigger();
				// Trigger has just reset waitTime to 6, so this overwrites it; while -1000 stands,
				// the next Trigger takes the early branch.
				waitTime = -1000f;
			}
			else
			{
				waitTime -= Time.deltaTime;
			}
		}
	}
	public float waitTime = 6f;
	public static int timesFinishedFirstInning;
    public void Trigger()
    {
        // This branch neither counts an innings nor shows an ad.
        if (waitTime <= -1000f)
        {
            Debug.LogError("Skip ad as its not loading!");
            waitTime = 6f;
            GetComponent<OnClickGoScene>().Trigger();
            return;
        }


        timesFinishedFirstInning++;
        if (SCAdvertisement.Instance != null && !PlayerData.hasDisabledAds)
        {
            int modulo = ServerSettings.GetIntOne(ServerSettings.ADMODULUS);
            // A zero setting falls back to every second innings.
            if(modulo == 0)
				modulo = 2;
			// With modulo 3 and a threshold of 4, count 3 fails the threshold, while 6 and 9 show
			// ads.
			bool triggerForModulo = (timesFinishedFirstInning % modulo == 0 && (timesFinishedFirstInning >= modulo));                                                              
			bool triggerForMinInnings = (timesFinishedFirstInning > ServerSettings.GetInt(ServerSettings.INNINGSBEFOREFIRSTAD));
            Debug.Log(new object[]{"ADMOD: "+timesFinishedFirstInning+"%"+modulo+": "+triggerForModulo});
			Debug.Log(new object[]{"ADINNS: "+timesFinishedFirstInning +">"+ ServerSettings.GetInt(ServerSettings.INNINGSBEFOREFIRSTAD)+": "+triggerForMinInnings});
			if(triggerForModulo && triggerForMinInnings)
            {
                Debug.Log(new object[]{"Can run ad"});
                if (GoogleAnalyticsV4.instance != null)
                {
                    GoogleAnalyticsV4.instance.LogEvent("Ads", "Interstitial", "BeforeMatch", 1);
                }
                try
                {
                    SCAdvertisement.Instance.ShowInterstitial();
                    }
                catch(System.Exception ex)
                {
                    Debug.LogError("Error loading ad : "+ex.Message);
                }                
                // Counted even when ShowInterstitial threw.
                adsInSession++;
            }
        }

		waitTime = 6f;
        GetComponent<OnClickGoScene>().Trigger();
    }
}
