// Stand-in for Unity Ads (UnityEngine.Advertisements): no network. Ads are ready once it is
// initialized; a shown ad prints its placement, and a video is watched to its end.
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
        static bool initialized;

        public static void Initialize(string gameId, bool testMode)
        {
            initialized = true;
        }

        public static bool IsReady() => initialized;

        public static bool IsReady(string placementId) => initialized;

        public static void Show() => Show("video");

        public static void Show(string placementId, ShowOptions options = null)
        {
            Console.WriteLine("Unity Ads shows " + placementId);
            options?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
