/// <summary>
/// The game's settings. The URLs are placeholders for the game's own pages.
/// </summary>
public static class GDKSettings
{
	// Per scene, in the order of Scenes: the ad sequence of EMSettings, and whether ads may show.
	static readonly int[] SceneSequenceIDs = { 0, 0, 1 };
	static readonly bool[] SceneAdStatus = { true, false, true };
	static readonly bool AdvertisementsEnabled = true;

	public static float GetFadeDuration() => .5f;
	public static int GetCurrentSceneSequenceID(Scenes scene) => SceneSequenceIDs[(int)scene];
	public static bool GetCurrentSceneAdStatus(Scenes scene) => SceneAdStatus[(int)scene];

	/// <summary>
	/// Off for good once the player has bought the removal of ads.
	/// </summary>
	public static bool IsAdvertisementsEnabled() => AdvertisementsEnabled && !SaveData.Instance.AdsRemoved;

	public static string GetRateUsURL() => "https://play.google.com/store/apps/details?id=YOUR_PACKAGE_NAME";
	public static string GetFacebookURL() => "https://www.facebook.com/YOUR_PAGE";
	public static string GetMoreFunURL() => "https://play.google.com/store/apps/developer?id=YOUR_DEVELOPER_NAME";
}
