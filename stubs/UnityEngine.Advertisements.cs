// Stand-in for UnityEngine.Advertisements, the Unity Ads SDK. Nothing is ready before Initialize;
// then every placement has an ad loaded, as the SDK loads the next one itself after each show. A
// show prints the ad and ends as a viewer watching it to the end.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public bool pause;
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static string gameId;

        internal static void Reset() { gameId = null; }

        public static void Initialize(string appId) { gameId = appId; Console.WriteLine("[Unity Ads] initialised with game id " + appId); }

        public static bool isReady() { return isReady(null); }
        public static bool isReady(string placementId) { return gameId != null; }
        public static bool IsReady(string placementId) { return isReady(placementId); }

        public static void Show() { Show(null, new ShowOptions()); }

        public static void Show(string placementId, ShowOptions options)
        {
            if (!isReady(placementId))
            {
                options.resultCallback?.Invoke(ShowResult.Failed);
                return;
            }
            Console.WriteLine("[Unity Ads] showing " + (placementId ?? "the default placement"));
            options.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
