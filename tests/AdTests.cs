/*
 * Drives the ad network wrappers and the analytics wrapper through the components EasyMonetizer
 * set up, and checks the console lines each call prints. Every step goes through Play.Run, which
 * performs the action, then runs the example's frames and returns what was printed meanwhile.
 * Assertions inside an action therefore see the state before deferred work runs, such as a
 * placement being readied or a result callback firing. Assertions after Run see the state once
 * those frames have run. The constructor runs an empty Play.Run, so Play is set up and a round of
 * frames has run before each test.
 */
using System.Linq;
using System.Text.RegularExpressions;
using BrireLio.EasyMonetizer;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;
using static BrireLio.EasyMonetizer.AdNetworkSequence.AdvertType;

/// <summary>
/// Calls the network wrappers as a game script does, on the components that EasyMonetizer set up.
/// </summary>
public class AdTests
{
    public AdTests() => Play.Run(() => { });

    /// <summary>
    /// Finds the wrapper component on the object that holds EasyMonetizer.Instance.
    /// </summary>
    static T Network<T>() where T : Component => EasyMonetizer.Instance.GetComponent<T>();

    [Fact]
    public void ShowAdvertisement_ShowsTheFirstReadyAdvertOfTheSequence_OrSaysNoneWas()
    {
        // All four calls of sequence 0 happen in one action with no frames between them, so a
        // shown advert is not readied again before the next call. Each call therefore falls
        // through to the next entry: Vungle, then the AdMob interstitial, then the Unity
        // interstitial, and the fourth finds none ready.
        string log = Play.Run(() =>
        {
            for (int i = 0; i < 4; i++)
                EasyMonetizer.Instance.ShowAdvertisement(0, "Test");
        });
        // The pattern captures the text between "EasyMonetizer: " and a period, so the matches
        // come in call order.
        Assert.Equal(new[] { "VUNGLEAD shown in Test", "ADMOBINTERSTITIAL shown in Test", "UNITYINTERSTITIAL shown in Test", "no advert of sequence 0 was ready in Test" },
            Regex.Matches(log, @"EasyMonetizer: (.+)\.").Select(m => m.Groups[1].Value));
    }

    [Fact]
    public void AdMobBanner_ShowsHides_AndIsDestroyed()
    {
        EM_AdMob admob = Network<EM_AdMob>();
        Assert.Contains("AdMob: Banner banner YOUR_ADMOB_BANNER_ID shown at Bottom", Play.Run(admob.ShowBanner));
        Assert.Contains("AdMob: banner hidden", Play.Run(admob.HideBanner));
        string destroyed = Play.Run(admob.DestroyBanner);
        Assert.Contains("AdMob: banner destroyed", destroyed);
        // The log of the destroy call alone must not mention a banner being shown.
        Assert.DoesNotContain("shown", destroyed);
    }

    [Fact]
    public void AdMobInterstitial_ShowsOnce_AndANewOneLoadsAfterClose()
    {
        EM_AdMob admob = Network<EM_AdMob>();
        Play.Run(() =>
        {
            // Just after showing, the interstitial counts as used; only once Run's frames have run
            // has a new one loaded.
            Assert.True(admob.ShowAdMobInterstitial());
            Assert.False(admob.CheckAdmobAdAvailability(ADMOBINTERSTITIAL));
        });
        Assert.True(admob.CheckAdmobAdAvailability(ADMOBINTERSTITIAL));
    }

    [Fact]
    public void AdMobRewardedVideo_RewardReachesTheMediator()
    {
        EM_AdMob admob = Network<EM_AdMob>();
        // The wrapper's own reward line and the mediator's message both appear, and after the
        // frames the rewarded video is available again.
        string log = Play.Run(() => Assert.True(admob.ShowAdMobRewardedInterstitial()));
        Assert.Contains("User rewarded with: 1 reward", log);
        Assert.Contains("EasyMonetizer: the player earned the reward of a video from AdMob.", log);
        Assert.True(admob.CheckAdmobAdAvailability(ADMOBREWARDEDINTERSTITIAL));
    }

    [Fact]
    public void AdMobCustomNative_FillsTheCanvas_ItsButtonClicksTheAd_AndANewOneIsRequested()
    {
        EM_AdMob admob = Network<EM_AdMob>();
        Play.Run(() => Assert.True(admob.ShowAdMobCustomNative()));
        GameObject canvas = GameObject.Find("CustomNativeCanvas(Clone)");
        Assert.Equal("Headline of YOUR_CUSTOM_TEMPLATE_ID", canvas.GetComponentInChildren<Text>().text);
        Assert.Equal("MainImage", canvas.GetComponentInChildren<RawImage>().texture.name);
        // Invoking the button's onClick clicks the ad, and the click is logged under the name of
        // its main image.
        Assert.Contains("AdMob: custom native MainImage clicked", Play.Run(canvas.GetComponentInChildren<Button>().onClick.Invoke));

        Play.Run(() =>
        {
            // The shown custom native counts as used, so within this action neither the check nor
            // a second show succeeds; after the frames a new one is available.
            Assert.False(admob.CheckAdmobAdAvailability(ADMOBCUSTOMNATIVE));
            Assert.False(admob.ShowAdMobCustomNative());
        });
        Assert.True(admob.CheckAdmobAdAvailability(ADMOBCUSTOMNATIVE));
    }

    [Fact]
    public void UnityAds_FinishedRewards_SkippedAndFailedAreOnlyLogged()
    {
        EM_UnityAds unityAds = Network<EM_UnityAds>();
        // Show reports Finished through resultCallback only on a later frame, so the reward line
        // appears here because Run runs frames after the action.
        Assert.Contains("EasyMonetizer: the player earned the reward of a video from UnityAds.", Play.Run(() => Assert.True(unityAds.ShowUnityRewardedVideo())));

        string log = Play.Run(() =>
        {
            // The Show in use only ever reports Finished, so Skipped and Failed are delivered by
            // calling the wrapper's HandleShowResult by name.
            unityAds.gameObject.SendMessage("HandleShowResult", ShowResult.Skipped);
            unityAds.gameObject.SendMessage("HandleShowResult", ShowResult.Failed);
        });
        Assert.Contains("Unity Ads: Video was skipped.", log);
        Assert.Contains("Unity Ads: Video failed to show.", log);
        Assert.DoesNotContain("reward", log);
    }

    [Fact]
    public void Vungle_ShowsOnce_AndOnlyOnceInitialized()
    {
        EM_Vungle vungle = Network<EM_Vungle>();
        // playAd takes the placement out of the loaded set and loads it again only on a later
        // frame, so within the action the second show fails and logs that no ad is available.
        Assert.Contains("Vungle Ad Not Available", Play.Run(() =>
        {
            Assert.True(vungle.ShowAd());
            Assert.False(vungle.CheckVungleAdAvailability(VUNGLEAD));
            Assert.False(vungle.ShowAd());
        }));

        EM_Vungle other = new GameObject("OtherVungle").AddComponent<EM_Vungle>();
        Play.Run(() =>
        {
            // Vungle.init adds its placements to the known set and raises onInitializeEvent only
            // on a later frame, so the new wrapper has no ad until Run's frames have run.
            other.InitializeVungle("app", "other");
            Assert.False(other.CheckVungleAdAvailability(VUNGLEAD));
        });
        Assert.True(other.CheckVungleAdAvailability(VUNGLEAD));
    }

    [Fact]
    public void SyveTia_IconShowsWhileNoneIsOnScreen_AndTheInterstitialShows()
    {
        EM_SyveTia syveTia = Network<EM_SyveTia>();
        string log = Play.Run(() =>
        {
            // With no icon on screen a first icon shows, while it stays up a second is refused,
            // and the interstitial shows regardless.
            syveTia.DestroyIcon();
            Assert.True(syveTia.ShowRavenIcon());
            Assert.False(syveTia.ShowRavenIcon());
            Assert.True(syveTia.ShowRavenInterstitial());
        });
        Assert.Contains("SyveTia: icon ad of BrireLio shown at TopLeft", log);
        Assert.Contains("SyveTia: interstitial ad of BrireLio shown", log);
    }

    [Fact]
    public void SyveTia_WithoutSignature_LogsAnError()
    {
        // UserSignature is static and shared by every test, so it is saved here and restored in
        // finally even when the assertion fails.
        string signature = EMSettings.UserSignature;
        EMSettings.UserSignature = "";
        try
        {
            Assert.Contains("Error: EasyMonetizer: Failed to Initialize RaveAds. No signature provided in EMSettings.",
                Play.Run(() => new GameObject("Unsigned").AddComponent<EM_SyveTia>().InitializeSyveTia()));
        }
        finally
        {
            EMSettings.UserSignature = signature;
        }
    }

    [Fact]
    public void Analytics_SendsEachEvent()
    {
        EM_UnityAnalytics analytics = Network<EM_UnityAnalytics>();
        string log = Play.Run(() =>
        {
            // A scene load with a level number gives a different event name from one without.
            analytics.SceneLoadEvent("Forest");
            analytics.SceneLoadEvent("Forest", 3);
            analytics.LevelCompleteEvent("5");
            analytics.LevelFailedEvent("6");
            analytics.IconAdShown("Game", "Android");
            analytics.IconAdClicked("Game", "Android");
            analytics.InterstitialAdShown("Game", "Android");
            analytics.InterstitialAdClicked("Game", "Android");
        });
        // The last three events are checked only up to their opening brace, so only their names
        // are verified.
        foreach (string sent in new[] { "Forest Scene Started {Scene Name : Forest}", "Forest: Level 3 Started {Scene Name : Forest}",
            "Level 5 Completed {Level : 5}", "Level 6 Failed {Level : 6}", "SyveTia Icon Shown {Application Name : Game, Platform :Android}",
            "SyveTia Icon Clicked {", "SyveTia Interstitial Shown {", "SyveTia Interstitial Clicked {" })
            Assert.Contains("Analytics: " + sent, log);
    }
}
