using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Sirenix.OdinInspector;


public class GDK_MainMenu : MonoBehaviour
{
	#region Variables

	// Scene Settings
	[VerticalGroup("MainMenu", PaddingTop = 5, PaddingBottom = 5)]
	[BoxGroup("MainMenu/Scene Settings", ShowLabel = true, CenterLabel = false)]
	[SerializeField] private Scenes NextScene;
	[BoxGroup("MainMenu/Scene Settings", ShowLabel = true, CenterLabel = false)]
	[SerializeField] private bool EnableLoadingScreen;

	// UI Panels Settings
	[FoldoutGroup("UI Panels")]
	[SerializeField] private GameObject SettingsScreen;
	[FoldoutGroup("UI Panels")]
	[SerializeField] private GameObject ExitScreen;

	// Hide in inspector
	private float FadeDuration = .5f;
	private bool EnableAd;
	private int SequenceID;
	private bool StartLoadNextScene;
	private Scenes CurrentScene;

	#endregion


	#region MonoBehaviour

	void Start()
	{
		// Initialize game if we start in this scene
		GameManager.Instance.InitializeGame ();

		// Initialize scene
		InitializeScene();

		if (GameManager.Instance.IsSFXControllerAvailable ()) 
		{
			GDK_SFXController.Instance.PlayMusicLoop (SoundType.MenusMusic);
		}

		// Set scene for ad. Used for enabling/disabling ads.
		AdsManager.SceneLoadEvent("" + CurrentScene);
	}

	/// <summary>
	/// GetKeyDown is true only on the first frame of the press, so the exit screen opens once.
	/// </summary>
	void Update()
	{
		// Only on Android
		if (Application.platform == RuntimePlatform.Android)
		{
			// Back button (esc) for exit screen
			if (Input.GetKeyDown("escape"))
				OpenExitScreen();
		}
	}

	#endregion


	#region Scene

	/// <summary>
	/// Initializes the scene
	/// </summary>
	private void InitializeScene()
	{
		CurrentScene = Scenes.MainMenu;

		// Set fade settings
		FadeDuration = GDKSettings.GetFadeDuration ();

		// Get ad settings of scene
		SequenceID = GDKSettings.GetCurrentSceneSequenceID(CurrentScene);
		// This per-scene flag only allows ads. ShowAds also needs the global advertisement
		// setting.
		EnableAd = GDKSettings.GetCurrentSceneAdStatus (CurrentScene);

		// UI panels
		SettingsScreen.SetActive (false);
		ExitScreen.SetActive (false);

		// No ad on the very first launch. The flag is cleared and saved right away, so every later
		// start of this menu takes the ad path.
		if (SaveData.Instance.FirstLaunch) 
		{
			SaveData.Instance.FirstLaunch = false;
			GDK_SaveLoad.SaveProgress();
		} 
		else 
		{
			// Show ad
			ShowAds(SequenceID);
		}
	}

	#endregion


	#region Public Functions

	/// <summary>
	/// Opens the share sheet for the game
	/// </summary>
	public void ShareGame()
	{
		string storeName = "Google Play Store";

		VoxelBusters.NativePlugins.ShareSheet _shareSheet = new VoxelBusters.NativePlugins.ShareSheet();
		_shareSheet.Text = Application.productName + " - Get this game from the " + storeName + " now !";
		_shareSheet.URL = GDKSettings.GetRateUsURL();

		NPBinding.UI.SetPopoverPointAtLastTouchPosition();
		NPBinding.Sharing.ShowView(_shareSheet, FinishedSharing);
	}

	/// <summary>
	/// Called when sharing view is shown and user took some action (either cancel or saved)
	/// </summary>
	/// <param name="_result">share sheet result.</param>
	void FinishedSharing(VoxelBusters.NativePlugins.eShareResult _result) 
	{
		// Printing result
		Debug.Log("Finished sharing = " + _result);

		// Any result other than CLOSED counts as a share and gets the thank-you alert.
		if (!_result.Equals (VoxelBusters.NativePlugins.eShareResult.CLOSED)) 
		{
			NPBinding.UI.ShowAlertDialogWithSingleButton("Share Successfull", "Thank you for sharing our game.", "Ok", null);
		}
	}
		
	/// <summary>
	/// player presses play, we save game and load next scene
	/// </summary>
	public void PlayGame() 
	{
		// This flag is set before the fade starts and is never cleared here, so extra taps during
		// the fade cannot start a second load. Play works once per instance of this scene.
		if (!StartLoadNextScene) 
		{
			ButtonPressed();

			// Save and load scene
			StartLoadNextScene = true;
			// Records the menu as the session's start scene before the next scene begins loading.
			GameManager.Instance.SessionStartScene = CurrentScene;
			LoadNextScene ();
		}
	}

	/// <summary>
	/// Opens Facebook page
	/// </summary>
	public void LikeUs()
	{
		Application.OpenURL(GDKSettings.GetFacebookURL());
	}

	/// <summary>
	/// player presses settings, we open the settings screen
	/// </summary>
	public void OpenSettingsScreen() 
	{
		ButtonPressed();
		SettingsScreen.SetActive (true);
	}

	/// <summary>
	/// player presses settings, we close the settings screen
	/// </summary>
	public void CloseSettingsScreen() 
	{
		ButtonPressed();
		SettingsScreen.SetActive (false);
	}

	/// <summary>
	/// player presses X, we open the exit screen
	/// </summary>
	public void OpenExitScreen() 
	{
		ButtonPressed();
		ExitScreen.SetActive (true);
	}

	/// <summary>
	/// player presses no on the exit screen, we close the exit screen
	/// </summary>
	public void CloseExitScreen() 
	{
		ButtonPressed();
		ExitScreen.SetActive (false);
	}

	/// <summary>
	/// player presses yes on the exit screen, we exit game
	/// </summary>
	public void ExitGame() 
	{
		Application.Quit ();
	}

	/// <summary>
	/// Opens a specified URL
	/// </summary>
	public void OpenMoreGames() 
	{
		ButtonPressed();
		Application.OpenURL(GDKSettings.GetMoreFunURL());
	}

	/// <summary>
	/// Used for rating the game
	/// </summary>
	public void RateGame()
	{
        NPBinding.Utility.RateMyApp.AskForReviewNow();
	}

	/// <summary>
	/// Buy product to disable ads in game
	/// </summary>
	public void RemoveAds()
	{
		ButtonPressed();
		GDK_InAppController.Instance.BuyInAppProduct(0);
	}

	/// <summary>
	/// Restores in app purchases
	/// </summary>
	public void RestorePurchases()
	{
		ButtonPressed();
		GDK_InAppController.Instance.RestorePurchases();
	}

	/// <summary>
	/// Resets scene and progress - only for testing
	/// </summary>
	public void ResetGame()
	{
		// The order matters. The save is deleted before a fresh SaveData is created, so
		// LoadProgress fills the new instance from the emptied save, not from the old in-memory
		// state.
		SaveData.Instance = null;
		GDK_SaveLoad.DeleteProgress();
		SaveData.Instance = new SaveData();
		GDK_SaveLoad.LoadProgress();
	}

	#endregion


	#region Private Functions

	/// <summary>
	/// Plays button pressed sound effects
	/// </summary>
	private void ButtonPressed()
	{
		if (GameManager.Instance.IsSFXControllerAvailable ()) 
		{
			GDK_SFXController.Instance.PlaySingleSFX (SoundType.ButtonPressed);
		}
	}

	/// <summary>
	/// Loads next scene
	/// </summary>
    private void LoadNextScene()
    {		
		// The loading screen needs NextSceneToLoad set before it is loaded, or it cannot know
		// which scene follows. Scenes are loaded by their enum name, so each enum name must match
		// a scene name.
		if (EnableLoadingScreen)
		{
			// Make sure we know the next scene to load
			GameManager.Instance.NextSceneToLoad = NextScene;

			// Start loading the next scene	
			Fader.Instance.FadeIn(FadeDuration).LoadLevel(""+Scenes.LoadingScreen).FadeOut(FadeDuration);
		}
		else
			Fader.Instance.FadeIn(FadeDuration).LoadLevel(""+NextScene).FadeOut(FadeDuration);
	}

	/// <summary>
	/// Shows ads
	/// </summary>
	private void ShowAds(int id)
	{
		// Show advertisement
		if (EnableAd && GDKSettings.IsAdvertisementsEnabled ()) 
		{
			AdsManager.ShowIcon();
			AdsManager.ShowAdvertisement(id, ""+CurrentScene);
			AdsManager.ShowIcon();

            AdsManager.ShowBanner();
		}
	}

	#endregion
}
