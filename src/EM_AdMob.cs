/*
 * Wraps the Google Mobile Ads SDK so one component can load, check and show a banner, an
 * interstitial, a rewarded video and a custom native ad. InitializeAdMob stores the unit IDs and
 * banner choices, initializes the SDK, loads the native-ad canvas prefab, and then requests all
 * four formats. Each Show method returns true only when an ad was actually displayed. When nothing
 * is ready it starts a new request and returns false, so a later call may succeed. Close and
 * reward handlers unsubscribe and request again, so each shown interstitial or rewarded video is
 * followed by a fresh load. Rewards are reported to the EasyMonetizer component on the same
 * GameObject.
 */
using UnityEngine;
using System;
using GoogleMobileAds.Api;
using UnityEngine.UI;
using System.Linq;
using BrireLio.EasyMonetizer;

public class EM_AdMob : MonoBehaviour {
	/// <summary>
	/// Added as a test device to the banner and interstitial requests. TestDeviceInfo reassigns it
	/// when test mode is on.
	/// </summary>
	string Device_ID = "YOUR_TEST_DEVICE_ID";

	// AdMob Stuff
	BannerView bannerView;
	InterstitialAd interstitial;
	RewardBasedVideoAd rewardBasedVideo;
	CustomNativeTemplateAd customNative;
	AdLoader NativeAdLoader;
	/// <summary>
	/// Set true by HandleCustomNativeAdLoaded and cleared on failure or after a show. It gates both
	/// ShowAdMobCustomNative and the native case of CheckAdmobAdAvailability.
	/// </summary>
	bool nativeAdLoaded;
	Texture2D mainImageTexture;
	string headline;
	/// <summary>
	/// Prefab loaded in InitializeAdMob and instantiated by ShowAdMobCustomNative, so native ads
	/// can only be shown after initialization.
	/// </summary>
	GameObject CustomNativeCanvas;

	bool TestMode;
	string AppID;
	string BannerAdUnit;
	string InterstitialAdUnit;
	string RewardedInterstitialAdUnit;
	string CustomNativeAdUnit;
	/// <summary>
	/// Name string written by SetBannerValues and matched by RequestBanner. Both switches must
	/// spell the five names identically.
	/// </summary>
	string BannerSize;
	AdPosition BannerPosition;
	/// <summary>
	/// Prevents adding OnAdRewarded more than once to the singleton rewarded-video object, because
	/// RequestRewardBasedVideo runs on every miss.
	/// </summary>
	bool rewardBasedEventHandlersSet;
	/// <summary>
	/// Shared result holder. For an ad type not matched in a switch, the previously stored value is
	/// returned unchanged.
	/// </summary>
	bool adAvailability;

	public void InitializeAdMob(string appID,string BannerID, string InterstitialID, string RewardedInterstitialID, string CustomNativeID, int bannersize, int bannerposition, bool testmode)
    {
		// Must run before RequestBanner, which reads BannerSize and BannerPosition.
		SetBannerValues (bannersize, bannerposition);
		TestMode = testmode;
		if (TestMode) {
			TestDeviceInfo ();
		}
		AppID = appID;
		BannerAdUnit = BannerID;
		InterstitialAdUnit = InterstitialID;
		RewardedInterstitialAdUnit = RewardedInterstitialID;
		CustomNativeAdUnit = CustomNativeID;
		MobileAds.Initialize (AppID);
		// Resources.Load returns null when the asset is not found, and the as cast also yields
		// null for a non-GameObject asset.
		CustomNativeCanvas = Resources.Load ("BrireLio/EasyMonetizer/CustomNative/CustomNativeCanvas") as GameObject;
        RequestBanner();
        RequestInterstitial();
        RequestCustomNative();
        RequestRewardBasedVideo();
    }

	void TestDeviceInfo(){
		// For testing purpose please enter your device id below. When you are ready to publish your game please remove all device ids from everywhere.
		Device_ID = "YOUR_TEST_DEVICE_ID";
	}

	/// <summary>
	/// Maps integer settings to SDK values. For example, position 1 and size 4 give
	/// AdPosition.Bottom and "SmartBanner". Numbers outside 0–6 or 0–4 leave the fields as they
	/// were.
	/// </summary>
	void SetBannerValues(int size, int position)
    {
		switch (position) {
		case 0:
			BannerPosition = AdPosition.Top;
			break;
		case 1:
			BannerPosition = AdPosition.Bottom;
			break;
		case 2:
			BannerPosition = AdPosition.TopLeft;
			break;
		case 3:
			BannerPosition = AdPosition.TopRight;
			break;
		case 4:
			BannerPosition = AdPosition.BottomLeft;
			break;
		case 5:
			BannerPosition = AdPosition.BottomRight;
			break;
		case 6:
			BannerPosition = AdPosition.Center;
			break;
		}

		switch(size){
		case 0:
			BannerSize="Banner";
			break;
		case 1:
			BannerSize="MediumRectangle";
			break;
		case 2:
			BannerSize="IABBanner";
			break;
		case 3:
			BannerSize="Leaderboard";
			break;
		case 4:
			BannerSize="SmartBanner";
			break;
		}
	}

    private void RequestBanner()
    {
		// bannerView is replaced only when BannerSize matches one of the five names.
		switch (BannerSize) {
			case "Banner":
				bannerView = new BannerView (BannerAdUnit, AdSize.Banner, BannerPosition);
				break;
			case "MediumRectangle":
				bannerView = new BannerView (BannerAdUnit, AdSize.MediumRectangle, BannerPosition);
				break;
			case "IABBanner":
				bannerView = new BannerView (BannerAdUnit,AdSize.IABBanner, BannerPosition);
				break;
			case "Leaderboard":
				bannerView = new BannerView (BannerAdUnit, AdSize.Leaderboard, BannerPosition);
				break;
			case "SmartBanner":
				bannerView = new BannerView (BannerAdUnit, AdSize.SmartBanner, BannerPosition);
				break;
		}

        AdRequest request = new AdRequest.Builder().AddTestDevice(AdRequest.TestDeviceSimulator).AddTestDevice(Device_ID).Build();
        bannerView.LoadAd(request);
        // The banner loads hidden; ShowBanner makes it visible.
        bannerView.Hide();
    }

	/// <summary>
	/// Reads the ad objects created during initialization, so it must not be called before
	/// InitializeAdMob.
	/// </summary>
	public bool CheckAdmobAdAvailability(AdNetworkSequence.AdvertType network){
		switch (network) {
		case AdNetworkSequence.AdvertType.ADMOBINTERSTITIAL:
			adAvailability = interstitial.IsLoaded ();
			break;
		case AdNetworkSequence.AdvertType.ADMOBREWARDEDINTERSTITIAL:
			adAvailability = rewardBasedVideo.IsLoaded ();
			break;
		case AdNetworkSequence.AdvertType.ADMOBCUSTOMNATIVE:
			adAvailability = nativeAdLoaded;
			break;
		}
		return adAvailability;
	}

    private void RequestInterstitial()
    {
        interstitial = new InterstitialAd(InterstitialAdUnit);
        AdRequest request = new AdRequest.Builder().AddTestDevice(AdRequest.TestDeviceSimulator).AddTestDevice(Device_ID).Build();
        // Each new InterstitialAd gets its own subscription, so closing it destroys it and loads
        // the next one.
        interstitial.OnAdClosed += HandleInterstitialClosed;
        interstitial.LoadAd(request);
    }

    private void RequestCustomNative()
    {
        // A new loader is built on every call, and the handlers below are attached to that new
        // loader.
        NativeAdLoader = new AdLoader.Builder(CustomNativeAdUnit)
        .ForCustomNativeAd("YOUR_CUSTOM_TEMPLATE_ID").Build();
        AdRequest request = new AdRequest.Builder().Build();
        NativeAdLoader.LoadAd(request);
        NativeAdLoader.OnCustomNativeTemplateAdLoaded += HandleCustomNativeAdLoaded;
        NativeAdLoader.OnAdFailedToLoad += HandleCustomNativeAdFailedToLoad;
    }

    private void RequestRewardBasedVideo()
    {
        // Get singleton reward based video ad reference.
        rewardBasedVideo = RewardBasedVideoAd.Instance;

        AdRequest request = new AdRequest.Builder().Build();
        // Because RewardBasedVideoAd.Instance is the same object on every call, the flag keeps the
        // reward handler attached exactly once.
        if (!rewardBasedEventHandlersSet)
        {
            rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
            rewardBasedEventHandlersSet = true;
        }
        rewardBasedVideo.LoadAd(request, RewardedInterstitialAdUnit);
    }

    public void ShowBanner()
    {
        if (bannerView == null)
        {
            // Creates the banner lazily if initialization has not produced one.
            RequestBanner();
        }
        bannerView.Show();
    }

    public void HideBanner()
    {
        if (bannerView != null)
        {
            bannerView.Hide();
        }
        else
        {
            // With no banner yet, this creates one, and RequestBanner leaves it hidden.
            RequestBanner();
        }
    }

    public void DestroyBanner()
    {
        if (bannerView != null)
        {
            bannerView.Destroy();
            // Immediately replaces the destroyed view with a new hidden one, so ShowBanner never
            // acts on a destroyed banner.
            RequestBanner();
        }
    }

    public bool ShowAdMobInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            // The next interstitial is requested in HandleInterstitialClosed, not here.
            adAvailability = false;
            return true;
        }
        else
        {
            RequestInterstitial();
            return false;
        }
    }

    public bool ShowAdMobCustomNative()
    {
        Debug.Log("NATIVE " + nativeAdLoaded);
        if (nativeAdLoaded)
        {
            // Reads the template assets named "MainImage" and "Headline". It fills the first Text
            // and RawImage in the new canvas, records an impression, and wires the first Button to
            // report a click.
            mainImageTexture = customNative.GetTexture2D("MainImage");
            headline = customNative.GetText("Headline");
            GameObject NativeCanvas = Instantiate(CustomNativeCanvas, transform.position, Quaternion.identity);
            NativeCanvas.GetComponentInChildren<Text>().text = headline;
            NativeCanvas.GetComponentInChildren<RawImage> ().texture = mainImageTexture;
            customNative.RecordImpression();
            NativeCanvas.GetComponentInChildren<Button>().onClick.AddListener(() =>
            {
            customNative.PerformClick("MainImage");
            }
            );
            // No new native ad is requested after a show. The next call sees the flag is false,
            // starts a request and returns false.
            nativeAdLoaded = false;
            return true;
        }
        else
        {
            RequestCustomNative();
            return false;
        }
    }

    public bool ShowAdMobRewardedInterstitial()
    {
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
            adAvailability = false;
            return true;
        }
        else
        {
            RequestRewardBasedVideo();
            return false;
        }
    }

    private void HandleCustomNativeAdLoaded(object sender, CustomNativeEventArgs args)
    {
        customNative = args.nativeAd;
        nativeAdLoaded = true;
        Debug.LogWarning("AdMob: Custom native loaded.");
    }

    private void HandleCustomNativeAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        nativeAdLoaded = false;
        Debug.LogWarning("AdMob: Custom native Ad failed to load.");
        // The handler removes itself from this loader. A later RequestCustomNative builds a new
        // loader with fresh subscriptions.
        NativeAdLoader.OnAdFailedToLoad -= this.HandleCustomNativeAdFailedToLoad;
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        // Destroys the closed ad, detaches the handler, and starts loading a new interstitial.
        interstitial.Destroy();
        interstitial.OnAdClosed -= HandleInterstitialClosed;
        RequestInterstitial();
    }

    /// <summary>
    /// Handles when the user should be rewarded for watching a video.
    /// </summary>
    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        print("User rewarded with: " + args.Amount + " " + args.Type);
        gameObject.GetComponent<EasyMonetizer>().RewardedVideoCompleteCallBack("AdMob");
        // Clearing the flag and unsubscribing lets RequestRewardBasedVideo attach the handler
        // again exactly once for the next video.
        rewardBasedEventHandlersSet = false;
        rewardBasedVideo.OnAdRewarded -= HandleRewardBasedVideoRewarded;
        RequestRewardBasedVideo();
    }
}
