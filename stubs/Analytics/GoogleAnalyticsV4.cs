// Stand-in for the GoogleAnalyticsV4 plug-in; not the service: events go to the debug log.
using UnityEngine;

/// <summary>The analytics component; the scene's instance registers itself on Awake.</summary>
public class GoogleAnalyticsV4 : MonoBehaviour
{
    public static GoogleAnalyticsV4 instance;

    void Awake() { instance = this; }

    public void StartSession() { Debug.Log("GA session started"); }

    public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
    {
        Debug.Log("GA event " + eventCategory + "/" + eventAction + "/" + eventLabel + "/" + value);
    }
}
