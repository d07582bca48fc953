// Stand-in for the Unity Ads service (not the service): no ad is ready until Initialize, then one
// always is; showing one prints that it was shown.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        public static bool isInitialized { get; set; }

        // What a shown ad reports through resultCallback; a test may ask for another result.
        public static ShowResult showResult { get; set; } = ShowResult.Finished;

        public static void Initialize(string gameId, bool testMode) => isInitialized = true;

        public static bool IsReady(string placementId = null) => isInitialized;

        public static void Show(string placementId = null, ShowOptions options = null)
        {
            Debug.Log("Unity Ads: an ad was shown " + placementId);
            options?.resultCallback?.Invoke(showResult);
        }
    }
}
