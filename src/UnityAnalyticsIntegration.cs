using UnityEngine;
using UnityEngine.Cloud.Analytics;

public class UnityAnalyticsIntegration : MonoBehaviour
{
    private void Start()
    {
        UnityAnalytics.StartSDK("YOUR_UNITY_ANALYTICS_PROJECT_ID");
        // The Google session starts only when its singleton exists.
        if (GoogleAnalyticsV4.instance != null)
        {
            GoogleAnalyticsV4.instance.StartSession(); // Marks the beginning of a user session.
        }
    }
}
