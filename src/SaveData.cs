/// <summary>
/// The player's progress, written and read by GDK_SaveLoad. New data is a first launch.
/// </summary>
[System.Serializable]
public class SaveData
{
	public static SaveData Instance;

	public bool FirstLaunch = true;
	// Set once the remove-ads product is bought or restored.
	public bool AdsRemoved;
}
