// Stand-in for the Unity Ads and Unity Analytics services, which are not rebuilt: only the members
// that EM_UnityAds and EM_UnityAnalytics call. Unity Ads readies its placement a frame after it is
// initialized or shown, prints a shown ad and reports a viewer who watched to the end; Analytics
// prints each event with its parameters.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        const string DefaultPlacement = "video";
        static readonly HashSet<string> ready = new HashSet<string>();

        public static bool isSupported => Application.platform == RuntimePlatform.Android;
        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId, bool testMode)
        {
            isInitialized = true;
            Debug.Log("Unity Ads: initialized " + gameId + (testMode ? " in test mode" : ""));
            Engine.Later(() => ready.Add(DefaultPlacement));
        }

        public static bool IsReady(string placementId = null) => ready.Contains(placementId ?? DefaultPlacement);

        public static void Show(string placementId = null, ShowOptions showOptions = null)
        {
            string placement = placementId ?? DefaultPlacement;
            ready.Remove(placement);
            Debug.Log("Unity Ads: " + placement + " ad shown");
            Engine.Later(() =>
            {
                ready.Add(placement);
                showOptions?.resultCallback?.Invoke(ShowResult.Finished);
            });
        }
    }
}

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData) =>
            Debug.Log("Analytics: " + customEventName + " {" + string.Join(", ", eventData.Select(p => p.Key + p.Value)) + "}");
    }
}
