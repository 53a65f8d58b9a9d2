using System;
using System.IO;
using UnityEngine.SceneManagement;
using Xunit;

// The game's objects and services are one world per process, as on a device.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game in this process as the example does: its scenes and frames, the console read.
/// </summary>
static class Play
{
    /// <summary>The game starts with no save, and its ads load.</summary>
    static Play()
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        GameManager.Instance.InitializeGame();
        Program.RunFrames();
    }

    /// <summary>Does the action, runs the example's frames and returns what was printed.</summary>
    public static string Run(Action action)
    {
        StringWriter console = new StringWriter();
        Console.SetOut(console);
        action();
        Program.RunFrames();
        return console.ToString();
    }

    public static string Menu(bool firstLaunch = false, bool loadingScreen = false)
    {
        Program.AddScenes(loadingScreen);
        return Run(() =>
        {
            SaveData.Instance = new SaveData { FirstLaunch = firstLaunch };
            SceneManager.LoadScene("MainMenu");
        });
    }
}
