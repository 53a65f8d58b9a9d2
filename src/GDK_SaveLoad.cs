using System.IO;
using UnityEngine;

/// <summary>
/// Keeps SaveData.Instance in a file under Application.persistentDataPath.
/// </summary>
public static class GDK_SaveLoad
{
	static string SavePath => Path.Combine(Application.persistentDataPath, "progress.json");

	public static void SaveProgress()
	{
		File.WriteAllText(SavePath, JsonUtility.ToJson(SaveData.Instance));
	}

	/// <summary>
	/// Fills SaveData.Instance from the save when there is one; with no data yet, new data is made.
	/// </summary>
	public static void LoadProgress()
	{
		if (SaveData.Instance == null)
			SaveData.Instance = new SaveData();
		if (File.Exists(SavePath))
			JsonUtility.FromJsonOverwrite(File.ReadAllText(SavePath), SaveData.Instance);
	}

	public static void DeleteProgress()
	{
		File.Delete(SavePath);
	}
}
