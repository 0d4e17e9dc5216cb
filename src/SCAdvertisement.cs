/*
 * Wraps three ad networks behind one singleton. Initialize starts the Supersonic agent, creates a
 * Flymobber and an AdMobPlugin, then requests the first interstitials. ShowInterstitial tries the
 * networks in an order picked from ServerSettings and stops at the first one whose Show helper
 * reports success, counting each shown ad in the static adsShown. Rewarded videos go through
 * Supersonic only: ShowRewardVideo stores a callback, the rewarded event sets lastAdRewarded, and
 * the closed event uses and clears both. OnEnable and OnDisable attach and detach the Supersonic
 * event handlers, and OnApplicationPause passes pause state to the agent.
 */
using UnityEngine;
using System;

public class SCAdvertisement : MonoBehaviour
{
    /// <summary>
    /// Set to true near the end of Initialize, after all three network objects exist.
    /// </summary>
    public bool isReady = false;
    private bool _allowPrecache = true;
    /// <summary>
    /// Holds the last value reported by VideoAvailabilityChangedEvent; isRewardVideoReady asks the
    /// agent directly and does not read this.
    /// </summary>
    public bool rewardedVideoAvailability=false;

    public string fyberID;
    public string admobID;
    public string admobID_Interstitial;
    public string supersonicID;

    /// <summary>
    /// Set by the first instance to run Awake; later instances leave it unchanged, and it stays
    /// null until some instance has awoken.
    /// </summary>
    public static SCAdvertisement Instance;

    AdMobPlugin admob;
    Flymobber flymobber;
    /// <summary>
    /// Held from ShowRewardVideo until a close that follows a rewarded event; a later
    /// ShowRewardVideo overwrites it.
    /// </summary>
    public Action<bool> actionOnRewardVideoFinished;
    /// <summary>
    /// Static, so one count is shared by all instances; each successful ShowFlymob, ShowAdmob or
    /// ShowSupersonic adds one.
    /// </summary>
    public static int adsShown=0;

	public bool isInterstitialReady()
    {
        return true;
    }

    public bool isRewardVideoReady()
    {
        // With no Supersonic agent there is nothing to ask, so the answer is false.
        if(Supersonic.Agent!=null)
        {
            return Supersonic.Agent.isRewardedVideoAvailable();
        }
        return false;
    }

    public static bool isSupported
    {
        get
        {
            return true;
        }
    }

    public bool allowPrecache
    {
        get
        {
            return _allowPrecache;
        }
        set
        {
            _allowPrecache = value;
        }
    }

    void Awake()
    {
        if(Instance == null)
        {
            Instance = this;
        }
    }

    /// <summary>
    /// Must run before the request and show methods can reach Flymob or AdMob, because flymobber
    /// and admob stay null until here.
    /// </summary>
    public void Initialize(string id_fyber, string id_supersonic, string id_admob, int id_flymob, bool debug)
    {
        fyberID = id_fyber;
        supersonicID = id_supersonic;
        admobID = id_admob;


        Supersonic.Agent.start();
        // The device's unique identifier is passed with the app key for both rewarded video and
        // interstitial setup.
        Supersonic.Agent.initRewardedVideo("YOUR_SUPERSONIC_APP_KEY", SystemInfo.deviceUniqueIdentifier);
        Supersonic.Agent.initInterstitial("YOUR_SUPERSONIC_APP_KEY", SystemInfo.deviceUniqueIdentifier);
        
        Debug.Log("Started Supersonic");

        // The first Flymob request is made at once; RequestInterstitial repeats it later only when
        // CanRequest allows.
        flymobber = new Flymobber(id_flymob);
        flymobber.Request();
        Debug.Log("Started FlyMob");


        admob = new AdMobPlugin(admobID);
        Debug.Log("Started admob");

        isReady = true;

        Debug.Log( "Checking integration of SUPERSONIC NETWORKS FOR MEDIATION: " + 
                                      "Device ID " + SystemInfo.deviceUniqueIdentifier);
                                      
                              Supersonic.Agent.validateIntegration();

        // Ends by asking Flymob and AdMob for an interstitial, so one may already be loading
        // before the first ShowInterstitial.
        RequestInterstitial();
    }

    /// <summary>
    /// AdMob events get handlers that only log, while Supersonic events are routed to this
    /// instance's methods below, which drive the rewarded-video callback.
    /// </summary>
    void OnEnable()
    {
        AdMobPlugin.AdClosed += () => { Debug.Log("AdClosed"); };
        AdMobPlugin.AdFailedToLoad += () => { Debug.Log("AdFailedToLoad"); };
        AdMobPlugin.AdLeftApplication += () => { Debug.Log("AdLeftApplication"); };
        AdMobPlugin.AdOpened += () => { Debug.Log("AdOpened"); };
        AdMobPlugin.InterstitialClosed += () => { Debug.Log("InterstitialClosed"); };
        AdMobPlugin.InterstitialFailedToLoad += () => { Debug.Log("InterstitialFailedToLoad"); };
        AdMobPlugin.InterstitialLeftApplication += () => { Debug.Log("InterstitialLeftApplication"); };
        AdMobPlugin.InterstitialOpened += () => { Debug.Log("InterstitialOpened"); };
        AdMobPlugin.AdLoaded += () => { Debug.Log(".AdMobPlugin.AdLoaded"); };
        AdMobPlugin.InterstitialLoaded += () => { Debug.Log("AdMobPlugin.InterstitialLoaded"); };

        SupersonicEvents.onRewardedVideoInitSuccessEvent 	+= RewardedVideoInitSuccessEvent;
        SupersonicEvents.onRewardedVideoInitFailEvent  		+= RewardedVideoInitFailEvent;
        SupersonicEvents.onRewardedVideoAdOpenedEvent 		+= RewardedVideoAdOpenedEvent;
        SupersonicEvents.onRewardedVideoAdRewardedEvent       += RewardedVideoAdRewardedEvent;
        SupersonicEvents.onRewardedVideoAdClosedEvent 		+= RewardedVideoAdClosedEvent;
        SupersonicEvents.onVideoAvailabilityChangedEvent      += VideoAvailabilityChangedEvent;
        SupersonicEvents.onVideoStartEvent 					+= VideoStartEvent;
        SupersonicEvents.onVideoEndEvent     					+= VideoEndEvent;
    }

    void OnDisable()
    {
        // Removing the same method groups detaches this instance, so a disabled object no longer
        // receives rewarded-video events.
        SupersonicEvents.onRewardedVideoInitSuccessEvent 	-= RewardedVideoInitSuccessEvent;
        SupersonicEvents.onRewardedVideoInitFailEvent  		-= RewardedVideoInitFailEvent;
        SupersonicEvents.onRewardedVideoAdOpenedEvent 		-= RewardedVideoAdOpenedEvent;
        SupersonicEvents.onRewardedVideoAdRewardedEvent      -= RewardedVideoAdRewardedEvent;
        SupersonicEvents.onRewardedVideoAdClosedEvent 		-= RewardedVideoAdClosedEvent;
        SupersonicEvents.onVideoAvailabilityChangedEvent     -= VideoAvailabilityChangedEvent;
        SupersonicEvents.onVideoStartEvent 					-= VideoStartEvent;
        SupersonicEvents.onVideoEndEvent     					-= VideoEndEvent;
    }

    void OnApplicationPause(bool isPaused) 
    {
        // Unity calls this with true when the app goes to the background and with false when it
        // returns; the agent is told in both cases.
        if(isPaused) {
            Supersonic.Agent.onPause();
        } else {
            Supersonic.Agent.onResume();
        }
    }

    /// <summary>
    /// A named placement is passed through when given; with null the parameterless overload is
    /// called.
    /// </summary>
    public void ShowRewardVideo(Action<bool> onVideoFinished, string placementName = null)
    {
        actionOnRewardVideoFinished = onVideoFinished;

        Debug.Log("Show reward video start");

        if(placementName != null)
        {
            Debug.Log("\tShow reward video with placementName: " + placementName);
            Supersonic.Agent.showRewardedVideo(placementName);
        }
        else
        {
            Supersonic.Agent.showRewardedVideo();
        }
    }

    public void ShowVideo()
    {
        Debug.Log("ShowVideo");
    }

    public void RequestInterstitial()
    {
        Debug.Log("RequestInterstitial");

        if (flymobber != null)
        {
            // Flymob is re-requested only while CanRequest is true, whereas AdMob is asked on
            // every call where it exists.
            if(flymobber.CanRequest)
            {
                Debug.Log("FLYMOB RequestInterstitial");
                flymobber.Request();
            }
        }

        if (admob != null)
        {
            Debug.Log("ADMOB RequestInterstitial");
            admob.RequestInterstitial();
        }
    }

    public void ShowInterstitial()
    {
        Debug.Log("ShowInterstitial");

        // Flymob goes first only when the FLYMOBPRIORITY setting is exactly the string true; any
        // other value puts AdMob first.
        bool order_priority_flymob = true;
        if (ServerSettings.Get(ServerSettings.FLYMOBPRIORITY) != "true") order_priority_flymob = false;

        if (order_priority_flymob)
        {
            // Each helper returns true once it has shown an ad, which stops the chain. Example
            // with Flymob first: if flymobber.ShouldShow is false, ShowFlymob returns false and
            // ShowAdmob runs; ShowAdmob succeeds whenever admob exists, so Supersonic is reached
            // only when admob is null.
            if (!ShowFlymob())
            {
                if (!ShowAdmob())
                {
                    ShowSupersonic();
                }
            }
        }
        else
        {
            if (!ShowAdmob())
            {
                if (!ShowFlymob())
                {
                    ShowSupersonic();
                }
            }
        }
    }

    /// <summary>
    /// Passing false skips the ShouldShow test, as the debug path does; a null flymobber returns
    /// false.
    /// </summary>
    bool ShowFlymob(bool checkShouldShow = true)
    {
        if (flymobber != null)
        {
            if (checkShouldShow == false || flymobber.ShouldShow)
            {
                Debug.Log("FLYMOB INTERSTITIAL");
                flymobber.Show();
                adsShown++;
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Reports success whenever the plugin object exists, without checking whether an interstitial
    /// has loaded.
    /// </summary>
    bool ShowAdmob()
    {
        if (admob != null)
        {
            Debug.Log("ADMOB INTERSTITIAL");
            admob.ShowInterstitial();
            adsShown++;
            return true;
        }
        return false;
    }
    bool ShowSupersonic()
    {
        if (Supersonic.Agent != null)
        {
            Debug.Log("SUPERSONIC INTERSTITIAL");
            Supersonic.Agent.showInterstitial();
            adsShown++;
            return true;
        }
        return false;
    }

    public void Debug_ShowAdmob()
    {
        admob.RequestInterstitial();
        ShowAdmob();
    }
    public void Debug_ShowFlymob()
    {
        // Requests first and then shows with the ShouldShow test bypassed, so a Flymob ad is
        // attempted even when ShouldShow is false.
        flymobber.Request();
        ShowFlymob(false);
    }
    public void Debug_ShowSupersonic()
    {
        ShowSupersonic();
    }

    #region Supersonic Rewarded Video
    void RewardedVideoInitSuccessEvent() {
        Debug.Log("RewardedVideoInitSuccessEvent");
    }

    //If Rewarded Video initialization failed, an InitFailedEvent event will be triggered with a SupersonicError object which contain an error
    void RewardedVideoInitFailEvent(SupersonicError error) {
        Debug.Log("RewardedVideoInitFailEvent : " + error.getDescription());
    }

    //Invoked when the RewardedVideo ad view has opened.	
    //Your Activity will lose focus.Please avoid performing heavy  tasks till the video ad will be closed.
    void RewardedVideoAdOpenedEvent() {
        Debug.Log("RewardedVideoAdOpenedEvent");
    }

    //Invoked when the RewardedVideo ad view is about to be closed.
    //Your activity will now regain its focus
    void RewardedVideoAdClosedEvent() {
        Debug.Log("RewardedVideoAdClosedEvent");
        // The callback fires only after RewardedVideoAdRewardedEvent has set lastAdRewarded; a
        // close without that event calls nothing and leaves the stored callback in place. Both are
        // cleared after the call, so a later close cannot pay out twice.
        if(actionOnRewardVideoFinished != null && lastAdRewarded)
        {
            lastAdRewarded = false;
            Debug.Log("actionOnRewardVideoFinished");
            actionOnRewardVideoFinished(true);
            actionOnRewardVideoFinished = null;
        }
    }

    //Invoked when there is a change in the ad availability status.	
    //@param - available - value will change to true when rewarded videos are available.
    //You can then show the video by calling showRewardedVideo().
    //Value will change to false when no videos are available.
    void VideoAvailabilityChangedEvent(bool available) {
        rewardedVideoAvailability = available;
        Debug.Log("VideoAvailabilityChangedEvent: " + available);
    }

    //The Rewarded Video ad view has started playing
    void VideoStartEvent() {
        Debug.Log("VideoStartEvent");
    }

    //The Rewarded Video ad view has finished playing
    void VideoEndEvent() {
        Debug.Log("VideoEndEvent");
    }

    /// <summary>
    /// Links the rewarded and closed events: set when the reward arrives, then read and reset when
    /// the ad view closes.
    /// </summary>
    bool lastAdRewarded = false;

    //The user completed to watch the video, and should be rewarded.
    //The placement parameter will include the reward data.
    //When using server-to-server callbacks, you may ignore this events and wait for the ServerSideCallback.
    void RewardedVideoAdRewardedEvent(SupersonicPlacement placement) {
        Debug.Log("RewardedVideoAdRewardedEvent " + placement.getPlacementName());
        lastAdRewarded = true;
    }
    #endregion
    public void DEBUG_PlayInterstitial()
    {
        // Goes through the static Instance, so it acts on the first awakened instance even when
        // called on another one.
        Instance.RequestInterstitial();
        Instance.ShowInterstitial();
    }
}
