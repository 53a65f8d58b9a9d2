/*
 * Checks the main menu's buttons by sending their handler names to the MainMenu object, after
 * Play.Menu has loaded a fresh MainMenu scene with new save data. Each step runs in Play.Run, so
 * its log includes what the following frames printed, and any scene change has happened by the
 * time Run returns. Some tests change saved progress and ad settings, which outlive a single
 * scene.
 */
using System.IO;
using System.Text.RegularExpressions;
using Billing;
using UnityEngine;
using UnityEngine.SceneManagement;
using VoxelBusters.NativePlugins;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// The object is looked up again on each use, since every scene load replaces it.
    /// </summary>
    static GameObject Menu => GameObject.Find("MainMenu");

    [Fact]
    public void BackKey_OpensTheExitScreen()
    {
        Play.Menu();
        // A frame with the escape input acts as the back key and plays the button sound.
        Assert.Contains("Audio: ButtonPressed", Play.Run(() => Engine.Frame("escape")));
        Assert.NotNull(GameObject.Find("ExitScreen"));
    }

    [Fact]
    public void Share_ThanksUnlessTheSheetWasClosed()
    {
        Play.Menu();
        string shared = Play.Run(() => Menu.SendMessage("ShareGame"));
        Assert.Contains("Share sheet: " + Application.productName + " - Get this game from the Google Play Store now ! " + GDKSettings.GetRateUsURL(), shared);
        Assert.Contains("Thank you for sharing our game.", shared);
        // A share sheet closed by the player is reported directly, and no thanks follows.
        Assert.DoesNotContain("Thank you", Play.Run(() => Menu.SendMessage("FinishedSharing", eShareResult.CLOSED)));
    }

    [Fact]
    public void Play_FadesIntoTheWaveLevel_AndASecondTapDoesNothing()
    {
        Play.Menu();
        // Play goes to whatever SessionStartScene names, so it is pointed at the wave level here.
        GameManager.Instance.SessionStartScene = Scenes.WaveLevel;
        string log = Play.Run(() =>
        {
            Menu.SendMessage("PlayGame");
            Menu.SendMessage("PlayGame");
            Engine.Frame();
            // One frame after the taps the fade is still running and the menu scene is still
            // active.
            Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        });
        Assert.Equal("WaveLevel", SceneManager.GetActiveScene().name);
        // The ads came up once, and last across scenes.
        Assert.Single(Engine.Objects, o => o.name == "EasyMonetizer");
        // The start scene falls back to the main menu once it has been used, and the single button
        // sound shows that the second tap was ignored.
        Assert.Equal(Scenes.MainMenu, GameManager.Instance.SessionStartScene);
        Assert.Single(Regex.Matches(log, "Audio: ButtonPressed"));
    }

    [Fact]
    public void Play_WithLoadingScreen_LoadsItAndKeepsTheNextScene()
    {
        Play.Menu(loadingScreen: true);
        Play.Run(() => Menu.SendMessage("PlayGame"));
        Assert.Equal("LoadingScreen", SceneManager.GetActiveScene().name);
        // With a loading screen, Play goes there first and keeps the wave level as the scene to
        // load next.
        Assert.Equal(Scenes.WaveLevel, GameManager.Instance.NextSceneToLoad);
    }

    [Theory]
    [InlineData("LikeUs", "Browser: https://www.facebook.com/")]
    [InlineData("OpenMoreGames", "Browser: https://play.google.com/store/apps/developer")]
    [InlineData("RateGame", "Review prompt")]
    public void Links_OpenTheirPage(string button, string opened)
    {
        Play.Menu();
        Assert.Contains(opened, Play.Run(() => Menu.SendMessage(button)));
    }

    [Theory]
    [InlineData("SettingsScreen", "OpenSettingsScreen", "CloseSettingsScreen")]
    [InlineData("ExitScreen", "OpenExitScreen", "CloseExitScreen")]
    public void Screens_OpenAndClose(string screen, string open, string close)
    {
        Play.Menu();
        Play.Run(() => Menu.SendMessage(open));
        Assert.NotNull(GameObject.Find(screen));
        Play.Run(() => Menu.SendMessage(close));
        Assert.Null(GameObject.Find(screen));
    }

    [Fact]
    public void RemoveAds_UnpaidKeepsAds_APaidProductRemovesThemForGood()
    {
        Play.Menu();
        Play.Run(() =>
        {
            Menu.SendMessage("RemoveAds");
            Menu.SendMessage("RestorePurchases");
        });
        // Without a paid product, neither removing ads nor restoring purchases turns ads off.
        Assert.True(GDKSettings.IsAdvertisementsEnabled());

        Store.Pay("remove_ads");
        Play.Run(() => Menu.SendMessage("RemoveAds"));
        Assert.False(GDKSettings.IsAdvertisementsEnabled());
        // Fresh save data reloaded from disk shows that the removal was saved.
        SaveData.Instance = new SaveData();
        GDK_SaveLoad.LoadProgress();
        Assert.False(GDKSettings.IsAdvertisementsEnabled());
        GDK_SaveLoad.DeleteProgress();
        SaveData.Instance = new SaveData();
        // With the save deleted and the data fresh, restoring purchases turns ads off again from
        // the paid product.
        Play.Run(() => Menu.SendMessage("RestorePurchases"));
        Assert.False(GDKSettings.IsAdvertisementsEnabled());
    }

    [Fact]
    public void Reset_DeletesTheSave_AndTheDataIsFresh()
    {
        Play.Menu();
        // Ads are marked removed and saved first, so the reset visibly clears them.
        SaveData.Instance.AdsRemoved = true;
        GDK_SaveLoad.SaveProgress();
        Play.Run(() => Menu.SendMessage("ResetGame"));
        Assert.False(File.Exists(Path.Combine(Application.persistentDataPath, "progress.json")));
        Assert.True(SaveData.Instance.FirstLaunch);
        Assert.False(SaveData.Instance.AdsRemoved);
    }
}
