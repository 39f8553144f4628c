// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): no network. Whether an ad is ready is the
// host's switch (Host.UnityAdsReady); an ad shown is written to the log and ends as watched (Finished), one
// shown with none ready fails. The stand-in grants nothing.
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
        public static bool IsReady() => Host.UnityAdsReady;

        public static void Show() => Show("video", null);

        public static void Show(string placementId, ShowOptions options)
        {
            Host.Log.WriteLine(IsReady() ? "Unity Ads " + placementId + " shown" : "Unity Ads " + placementId + ": no ad ready");
            options?.resultCallback?.Invoke(IsReady() ? ShowResult.Finished : ShowResult.Failed);
        }
    }
}
