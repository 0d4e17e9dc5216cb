// Stand-in for the FlyMob interstitial client; not the service: a plain replacement that loads an ad on the next frame.
using UnityEngine;

public class Flymobber
{
    readonly int appId;
    bool requesting, loaded;

    public Flymobber(int appId) { this.appId = appId; }

    /// <summary>True when no ad is loading or waiting to be shown.</summary>
    public bool CanRequest { get { return !requesting && !loaded; } }

    /// <summary>True when a loaded ad waits to be shown.</summary>
    public bool ShouldShow { get { return loaded; } }

    public void Request()
    {
        requesting = true;
        Host.Post(() => { requesting = false; loaded = true; });
    }

    public void Show()
    {
        loaded = false;
        Debug.Log("FlyMob " + appId + ": interstitial shown");
    }
}
