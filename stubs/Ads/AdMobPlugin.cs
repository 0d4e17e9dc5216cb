// Stand-in for the AdMob plug-in; not the service: a plain replacement whose interstitial loads and shows over the next frames.
using System;
using UnityEngine;

public class AdMobPlugin
{
    // The banner and left-application events are never raised: the game shows no banner and no ad is clicked.
    public static event Action AdLoaded, AdFailedToLoad, AdOpened, AdClosed, AdLeftApplication;
    public static event Action InterstitialLoaded, InterstitialFailedToLoad, InterstitialOpened, InterstitialClosed, InterstitialLeftApplication;

    readonly string adUnitId;
    bool loaded;

    public AdMobPlugin(string adUnitId) { this.adUnitId = adUnitId; }

    /// <summary>Loads an interstitial on the next frame (fails without an ad unit id).</summary>
    public void RequestInterstitial()
    {
        Host.Post(() =>
        {
            loaded = !string.IsNullOrEmpty(adUnitId);
            (loaded ? InterstitialLoaded : InterstitialFailedToLoad)?.Invoke();
        });
    }

    /// <summary>Shows a loaded interstitial: opened next frame, closed the frame after.</summary>
    public void ShowInterstitial()
    {
        if (!loaded) return;
        loaded = false;
        Host.Post(() =>
        {
            InterstitialOpened?.Invoke();
            Host.Post(() => InterstitialClosed?.Invoke());
        });
    }
}
