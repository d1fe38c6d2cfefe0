// Stand-in for the Unity Ads network (UnityEngine.Advertisements): an ad is always ready and counts as watched.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool IsReady() { return true; }
        public static bool IsReady(string placementId) { return true; }
        public static void Show() { Show(null, null); }
        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("ad: " + (placementId ?? "video"));
            options?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
