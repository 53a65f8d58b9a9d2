using static BrireLio.EasyMonetizer.AdNetworkSequence.AdvertType;

namespace BrireLio.EasyMonetizer
{
    /// <summary>
    /// The ad networks' settings. The ids are placeholders for the game's own.
    /// </summary>
    public static class EMSettings
    {
        // SyveTia initializes only when a signature is set.
        public static string UserSignature = "YOUR_SYVETIA_SIGNATURE";

        public const string AdMobAppID = "YOUR_ADMOB_APP_ID";
        public const string AdMobBannerID = "YOUR_ADMOB_BANNER_ID";
        public const string AdMobInterstitialID = "YOUR_ADMOB_INTERSTITIAL_ID";
        public const string AdMobRewardedID = "YOUR_ADMOB_REWARDED_ID";
        public const string AdMobCustomNativeID = "YOUR_ADMOB_CUSTOM_NATIVE_ID";
        // Banner size 0 is Banner, position 1 is Bottom (see EM_AdMob.SetBannerValues).
        public const int AdMobBannerSize = 0;
        public const int AdMobBannerPosition = 1;
        public const bool AdMobTestMode = true;

        public const string UnityAdsID = "YOUR_UNITY_ADS_GAME_ID";
        public const bool UnityAdsTestMode = true;

        public const string VungleAppID = "YOUR_VUNGLE_APP_ID";
        public const string VunglePlacementID = "YOUR_VUNGLE_PLACEMENT_ID";

        // GDKSettings names a sequence for each scene; the first ready advert of it is shown.
        public static readonly AdNetworkSequence[] AdSequences =
        {
            new AdNetworkSequence { SequenceID = 0, Sequence = { VUNGLEAD, ADMOBINTERSTITIAL, UNITYINTERSTITIAL } },
            new AdNetworkSequence { SequenceID = 1, Sequence = { ADMOBCUSTOMNATIVE, UNITYREWARDEDVIDEO, ADMOBREWARDEDINTERSTITIAL } },
        };

        public static string GetUserSignature() => UserSignature;
        public static bool ShowLogsEnabled() => true;
        public static IconPosition GetRavenIconPosition() => IconPosition.TopLeft;
        public static BrandNames GetProjectBrand() => BrandNames.BrireLio;
    }
}
