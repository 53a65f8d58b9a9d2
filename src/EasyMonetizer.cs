/*
 * Mediates the game's ads. On Awake the component stores itself as Instance, keeps its GameObject
 * across scene loads, adds one wrapper component per network to that object and initializes each
 * one from EMSettings. Later calls are routed to the matching wrapper. ShowAdvertisement walks the
 * ordered sequence with the given id and stops at the first advert whose network both reports it
 * available and shows it.
 */
using UnityEngine;
using static BrireLio.EasyMonetizer.AdNetworkSequence.AdvertType;

namespace BrireLio.EasyMonetizer
{
    /// <summary>
    /// The ad mediator. It lives on one GameObject that lasts across scenes, with a wrapper for each
    /// network beside it, which it initializes from EMSettings.
    /// </summary>
    public class EasyMonetizer : MonoBehaviour
    {
        /// <summary>
        /// Each Awake overwrites it; GameManager.InitializeGame creates the mediator only on its
        /// first call.
        /// </summary>
        public static EasyMonetizer Instance;
        EM_AdMob admob;
        EM_UnityAds unityAds;
        EM_Vungle vungle;
        EM_SyveTia syveTia;
        EM_UnityAnalytics analytics;

        void Awake()
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
            // Unity runs a component's Awake inside AddComponent, so each wrapper has woken before
            // its Initialize call below.
            admob = gameObject.AddComponent<EM_AdMob>();
            unityAds = gameObject.AddComponent<EM_UnityAds>();
            vungle = gameObject.AddComponent<EM_Vungle>();
            syveTia = gameObject.AddComponent<EM_SyveTia>();
            analytics = gameObject.AddComponent<EM_UnityAnalytics>();
            admob.InitializeAdMob(EMSettings.AdMobAppID, EMSettings.AdMobBannerID, EMSettings.AdMobInterstitialID, EMSettings.AdMobRewardedID,
                EMSettings.AdMobCustomNativeID, EMSettings.AdMobBannerSize, EMSettings.AdMobBannerPosition, EMSettings.AdMobTestMode);
            unityAds.InitializeUnityAds(EMSettings.UnityAdsID, EMSettings.UnityAdsTestMode);
            vungle.InitializeVungle(EMSettings.VungleAppID, EMSettings.VunglePlacementID);
            syveTia.InitializeSyveTia();
        }

        public void SceneLoadEvent(string scene) => analytics.SceneLoadEvent(scene);
        public void ShowIcon() => syveTia.ShowRavenIcon();
        public void ShowBanner() => admob.ShowBanner();

        /// <summary>
        /// Shows the first advert of the sequence whose network reports it available.
        /// </summary>
        public void ShowAdvertisement(int sequenceId, string scene)
        {
            // sequenceId must match an entry of EMSettings.AdSequences, because Array.Find gives
            // null otherwise and reading Sequence then throws; with sequence 1, the adverts are
            // tried as ADMOBCUSTOMNATIVE, then UNITYREWARDEDVIDEO, then ADMOBREWARDEDINTERSTITIAL.
            foreach (AdNetworkSequence.AdvertType advert in System.Array.Find(EMSettings.AdSequences, s => s.SequenceID == sequenceId).Sequence)
            {
                if (Show(advert))
                {
                    Debug.Log("EasyMonetizer: " + advert + " shown in " + scene + ".");
                    // Returning here means at most one advert is shown per call.
                    return;
                }
            }
            // Also reached when the sequence is empty.
            Debug.Log("EasyMonetizer: no advert of sequence " + sequenceId + " was ready in " + scene + ".");
        }

        /// <summary>
        /// Only logs the reward; nothing is granted here.
        /// </summary>
        public void RewardedVideoCompleteCallBack(string network)
        {
            Debug.Log("EasyMonetizer: the player earned the reward of a video from " + network + ".");
        }

        /// <summary>
        /// The &amp;&amp; short-circuits, so a show call runs only after its availability check
        /// passes; a show that returns false also counts as not shown, and the loop moves on to the
        /// next advert.
        /// </summary>
        bool Show(AdNetworkSequence.AdvertType advert)
        {
            switch (advert)
            {
                case ADMOBINTERSTITIAL:
                    return admob.CheckAdmobAdAvailability(advert) && admob.ShowAdMobInterstitial();
                case ADMOBREWARDEDINTERSTITIAL:
                    return admob.CheckAdmobAdAvailability(advert) && admob.ShowAdMobRewardedInterstitial();
                case ADMOBCUSTOMNATIVE:
                    return admob.CheckAdmobAdAvailability(advert) && admob.ShowAdMobCustomNative();
                case UNITYINTERSTITIAL:
                    return unityAds.CheckUnityAdAvailability(advert) && unityAds.ShowUnityInterstitial();
                case UNITYREWARDEDVIDEO:
                    return unityAds.CheckUnityAdAvailability(advert) && unityAds.ShowUnityRewardedVideo();
                // Covers VUNGLEAD and any other value of the enum.
                default:
                    return vungle.CheckVungleAdAvailability(advert) && vungle.ShowAd();
            }
        }
    }
}
