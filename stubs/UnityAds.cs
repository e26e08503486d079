// Stand-in for Unity Ads (UnityEngine.Advertisements) in test mode: a network that always fills, with no
// servers. A shown video finishes at once. isReady lets a test make it not ready.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool isReady = true;

        public static bool IsReady()
        {
            return isReady;
        }

        public static bool IsReady(string placementId)
        {
            return isReady;
        }

        public static void Show()
        {
            Show(null, null);
        }

        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("Unity Ads: showing " + (placementId ?? "video"));
            options?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
