// Stand-in for the Supersonic ads SDK; not the service: a plain replacement whose videos "play" over the next frames.
using System;
using UnityEngine;

/// <summary>The ads agent: rewarded videos are always available unless NoVideoAvailable is set.</summary>
public class Supersonic
{
    static Supersonic agent;
    static bool? noVideoAvailable;
    bool interstitialReady;

    public static Supersonic Agent { get { return agent ?? (agent = new Supersonic()); } }

    /// <summary>No rewarded video available (env CRICKET_NO_ADS=1).</summary>
    public static bool NoVideoAvailable
    {
        get { return noVideoAvailable ?? (bool)(noVideoAvailable = Environment.GetEnvironmentVariable("CRICKET_NO_ADS") == "1"); }
        set { noVideoAvailable = value; }
    }

    public void start() { Debug.Log("Supersonic started"); }

    /// <summary>Reports the init result and the video availability on the next frame.</summary>
    public void initRewardedVideo(string appKey, string userId)
    {
        Host.Post(() =>
        {
            if (string.IsNullOrEmpty(appKey))
            {
                SupersonicEvents.onRewardedVideoInitFailEvent?.Invoke(new SupersonicError("Init Fail - appKey is missing"));
                return;
            }
            SupersonicEvents.onRewardedVideoInitSuccessEvent?.Invoke();
            SupersonicEvents.onVideoAvailabilityChangedEvent?.Invoke(isRewardedVideoAvailable());
        });
    }

    public void initInterstitial(string appKey, string userId) { interstitialReady = !string.IsNullOrEmpty(appKey); }

    public void validateIntegration() { Debug.Log("Supersonic integration: stand-in, no ad networks"); }

    public bool isRewardedVideoAvailable() { return !NoVideoAvailable; }

    public void showRewardedVideo() { showRewardedVideo("DefaultRewardedVideo"); }

    /// <summary>Opens the video next frame; the frame after, it ends, rewards the placement and closes.</summary>
    public void showRewardedVideo(string placementName)
    {
        if (!isRewardedVideoAvailable()) return;
        Host.Post(() =>
        {
            SupersonicEvents.onRewardedVideoAdOpenedEvent?.Invoke();
            SupersonicEvents.onVideoStartEvent?.Invoke();
            Host.Post(() =>
            {
                SupersonicEvents.onVideoEndEvent?.Invoke();
                SupersonicEvents.onRewardedVideoAdRewardedEvent?.Invoke(new SupersonicPlacement(placementName));
                SupersonicEvents.onRewardedVideoAdClosedEvent?.Invoke();
            });
        });
    }

    public void showInterstitial() { Debug.Log(interstitialReady ? "Supersonic interstitial shown" : "Supersonic interstitial not ready"); }

    /// <summary>Nothing native to pause or resume.</summary>
    public void onPause() { }

    public void onResume() { }
}

/// <summary>The rewarded video events the game subscribes.</summary>
public static class SupersonicEvents
{
    public static Action onRewardedVideoInitSuccessEvent, onRewardedVideoAdOpenedEvent, onRewardedVideoAdClosedEvent, onVideoStartEvent, onVideoEndEvent;
    public static Action<SupersonicError> onRewardedVideoInitFailEvent;
    public static Action<SupersonicPlacement> onRewardedVideoAdRewardedEvent;
    public static Action<bool> onVideoAvailabilityChangedEvent;
}

public class SupersonicError
{
    readonly string description;

    public SupersonicError(string description) { this.description = description; }

    public string getDescription() { return description; }
}

public class SupersonicPlacement
{
    readonly string name;

    public SupersonicPlacement(string name) { this.name = name; }

    public string getPlacementName() { return name; }
}
