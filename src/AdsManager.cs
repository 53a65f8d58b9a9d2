using BrireLio.EasyMonetizer;

/// <summary>
/// The game's side of the ads: each call is handed on to the EasyMonetizer mediator.
/// </summary>
public static class AdsManager
{
	public static void SceneLoadEvent(string scene) => EasyMonetizer.Instance.SceneLoadEvent(scene);
	public static void ShowIcon() => EasyMonetizer.Instance.ShowIcon();
	public static void ShowAdvertisement(int sequenceId, string scene) => EasyMonetizer.Instance.ShowAdvertisement(sequenceId, scene);
	public static void ShowBanner() => EasyMonetizer.Instance.ShowBanner();
}
