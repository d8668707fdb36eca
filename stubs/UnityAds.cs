// Stand-in for Unity Ads (UnityEngine.Advertisements), with no network: ready once initialised, and
// a shown ad prints itself and reports that it was watched to the end.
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
        static bool initialized;

        public static void Initialize(string gameId) => initialized = true;
        public static bool IsReady(string placementId = "video") => initialized;

        public static void Show(string placementId = "video", ShowOptions options = null)
        {
            Console.WriteLine("ad: Unity Ads " + placementId);
            options?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
