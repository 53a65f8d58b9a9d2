// Stand-in for the Google Mobile Ads SDK (AdMob), a service that is not rebuilt: only the members
// that EM_AdMob calls. An ad loads when asked; what the native side reports (a custom native ad
// loaded, an interstitial closed, a reward earned by a viewer who watched to the end) arrives on a
// later frame. A shown ad is printed.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Top, Bottom, TopLeft, TopRight, BottomLeft, BottomRight, Center }

    public enum AdSize { Banner, MediumRectangle, IABBanner, Leaderboard, SmartBanner }

    public static class MobileAds
    {
        public static void Initialize(string appId) => Debug.Log("AdMob: initialized " + appId);
    }

    public class AdRequest
    {
        public const string TestDeviceSimulator = "SIMULATOR";

        public class Builder
        {
            /// <summary>
            /// Ignores the device id and builds a plain request, unlike the SDK's builder, which
            /// marks that device to receive test ads.
            /// </summary>
            public Builder AddTestDevice(string deviceId) => this;
            public AdRequest Build() => new AdRequest();
        }
    }

    public class BannerView
    {
        readonly string adUnitId;
        readonly AdSize size;
        readonly AdPosition position;
        bool shown;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            size = adSize;
            this.position = position;
        }

        /// <summary>
        /// Does nothing here, whereas the SDK's BannerView requests an ad from the network; Show
        /// still logs as if an ad had loaded.
        /// </summary>
        public void LoadAd(AdRequest request) { }

        public void Show()
        {
            shown = true;
            Debug.Log("AdMob: " + size + " banner " + adUnitId + " shown at " + position);
        }

        public void Hide()
        {
            if (shown)
                Debug.Log("AdMob: banner hidden");
            shown = false;
        }

        public void Destroy() => Debug.Log("AdMob: banner destroyed");
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;
        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;

        public void LoadAd(AdRequest request) => loaded = true;
        public bool IsLoaded() => loaded;
        public void Destroy() => loaded = false;

        public void Show()
        {
            loaded = false;
            Debug.Log("AdMob: interstitial " + adUnitId + " shown");
            Engine.Later(() => OnAdClosed?.Invoke(this, EventArgs.Empty));
        }
    }

    public class Reward : EventArgs
    {
        public string Type;
        public double Amount;
    }

    public class RewardBasedVideoAd
    {
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();
        string adUnitId;
        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId) => this.adUnitId = adUnitId;
        public bool IsLoaded() => adUnitId != null;

        public void Show()
        {
            Debug.Log("AdMob: rewarded video " + adUnitId + " shown");
            adUnitId = null;
            Engine.Later(() => OnAdRewarded?.Invoke(this, new Reward { Type = "reward", Amount = 1 }));
        }
    }

    public class CustomNativeEventArgs : EventArgs
    {
        public CustomNativeTemplateAd nativeAd;
    }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class AdLoader
    {
        readonly string adUnitId, templateId;
        public event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        AdLoader(string adUnitId, string templateId)
        {
            this.adUnitId = adUnitId;
            this.templateId = templateId;
        }

        // A request without an ad unit fails to load.
        public void LoadAd(AdRequest request) => Engine.Later(() =>
        {
            if (string.IsNullOrEmpty(adUnitId))
                OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs());
            else
                OnCustomNativeTemplateAdLoaded?.Invoke(this, new CustomNativeEventArgs { nativeAd = new CustomNativeTemplateAd(templateId) });
        });

        public class Builder
        {
            readonly string adUnitId;
            string templateId;

            public Builder(string adUnitId) => this.adUnitId = adUnitId;

            public Builder ForCustomNativeAd(string templateId)
            {
                this.templateId = templateId;
                return this;
            }

            public AdLoader Build() => new AdLoader(adUnitId, templateId);
        }
    }

    // The ad's assets: a text names its template, an image is a blank placeholder.
    public class CustomNativeTemplateAd
    {
        readonly string templateId;

        public CustomNativeTemplateAd(string templateId) => this.templateId = templateId;

        public string GetText(string assetName) => assetName + " of " + templateId;
        public Texture2D GetTexture2D(string assetName) => new Texture2D(1, 1) { name = assetName };
        public void RecordImpression() => Debug.Log("AdMob: custom native impression recorded");
        public void PerformClick(string assetName) => Debug.Log("AdMob: custom native " + assetName + " clicked");
    }
}
