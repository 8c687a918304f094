// Stand-in for the outside ad SDK Together (TGSDK, Yomob), which is not available here: only the
// members the game's scripts call. It is an ad SDK with no ad to show:
// - CouldShowAd is false and ShowAd does nothing, unless a test's own call of the stand-in-only
//   TGSDK.StandInMakeAdAvailable() has made one ad available (for any scene id);
// - ShowAd then "shows" it (it is no longer available); only a test's own call of
//   TGSDK.StandInCloseAd() closes it, calling AdCloseCallback with the shown scene id, and no ad is
//   available again until a test makes one so;
// - GetCPImagePath is null (no cross-promotion image), so the CP view calls are never reached; they,
//   SetDebugModel, Initialize and PreloadAd only log. Nothing needs Initialize first.
// EngineLoop.Reset drops the available or shown ad and the AdCloseCallback.
using System;
using UnityEngine;

namespace Together
{
    public static class TGSDK
    {
        static bool sAvailable;
        static string sShowing; // scene id of the ad on screen, or null

        /// <summary>Called with the scene id when a shown ad closes.</summary>
        public static Action<string> AdCloseCallback;

        static TGSDK()
        {
            EngineLoop.Resetting += () =>
            {
                sAvailable = false;
                sShowing = null;
                AdCloseCallback = null;
            };
        }

        public static void SetDebugModel(bool debug) { Debug.Log("TGSDK stand-in: debug model " + debug); }

        public static void Initialize(string appId) { Debug.Log("TGSDK stand-in: initialize " + appId); }

        public static void PreloadAd() { Debug.Log("TGSDK stand-in: preload (there are no ads here)"); }

        public static bool CouldShowAd(string sceneId) { return sAvailable && sShowing == null; }

        public static string GetCPImagePath(string sceneId) { return null; }

        public static void ShowCPView(string sceneId) { Debug.Log("TGSDK stand-in: CP view " + sceneId); }

        public static void ReportCPClose(string sceneId) { Debug.Log("TGSDK stand-in: CP close " + sceneId); }

        public static void ShowAd(string sceneId)
        {
            if (!CouldShowAd(sceneId))
            {
                Debug.Log("TGSDK stand-in: no ad to show for " + sceneId);
                return;
            }
            sAvailable = false;
            sShowing = sceneId ?? "";
            Debug.Log("TGSDK stand-in: showing an ad for " + sShowing);
        }

        /// <summary>Stand-in only, for tests: makes one ad available, for any scene id.</summary>
        public static void StandInMakeAdAvailable() { sAvailable = true; }

        /// <summary>Stand-in only, for tests: whether ShowAd has put an ad on screen that is not closed yet.</summary>
        public static bool StandInIsShowingAd { get { return sShowing != null; } }

        /// <summary>
        /// Stand-in only, for tests: closes the ad on screen and calls AdCloseCallback with its scene id.
        /// False (and no call) when no ad is showing.
        /// </summary>
        public static bool StandInCloseAd()
        {
            if (sShowing == null) return false;
            string sceneId = sShowing;
            sShowing = null;
            AdCloseCallback?.Invoke(sceneId);
            return true;
        }
    }
}
