using BrireLio.EasyMonetizer;
using UnityEngine;

/// <summary>
/// The game's state across scenes.
/// </summary>
public class GameManager
{
	public static GameManager Instance { get; } = new GameManager();

	public Scenes SessionStartScene;
	public Scenes NextSceneToLoad;
	public bool ObjectiveCompleted;
	private bool Initialized;

	/// <summary>
	/// The game's one-time start: loads the saved progress and brings up the ads. Later calls do
	/// nothing.
	/// </summary>
	public void InitializeGame()
	{
		if (Initialized)
			return;
		Initialized = true;
		GDK_SaveLoad.LoadProgress();
		new GameObject("EasyMonetizer").AddComponent<EasyMonetizer>();
	}

	public bool IsSFXControllerAvailable()
	{
		return GDK_SFXController.Instance != null;
	}

	public void ObjectiveComplete()
	{
		ObjectiveCompleted = true;
		Debug.Log("GameManager: the level's objective is complete.");
	}
}
