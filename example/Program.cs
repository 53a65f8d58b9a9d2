// The start: plays the engine's part for the game and nothing more. It builds the scenes, loads
// the main menu, runs frames, reads the player's input (see README.md) and prints the screen.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        // Any argument equal to "--loading-screen" turns the menu's loading screen on, which the
        // scene builder captures.
        AddScenes(args.Contains("--loading-screen"));
        // Concatenating with "" gives the enum's name, which is the key AddScene used; the load is
        // only queued, and the scene is built on the first frame that RunFrames runs.
        SceneManager.LoadScene("" + Scenes.MainMenu);
        RunFrames();
        // Stops when Application.Quit clears isPlaying or when standard input ends.
        for (string line; Application.isPlaying && (line = Console.ReadLine()) != null;)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // A command needs an object name and a method name, or "key" and a key name; shorter
            // lines are skipped without running frames.
            if (words.Length < 2)
                continue;
            // "key" runs one frame with that key held, so GetKeyDown sees it pressed; the frames
            // of RunFrames hold no key and release it.
            if (words[0] == "key")
                Engine.Frame(words[1]);
            else if (GameObject.Find(words[0]) is GameObject target)
                target.SendMessage(words[1], words.ElementAtOrDefault(2));
            else
                Console.WriteLine("No active object is named " + words[0]);
            RunFrames();
        }
    }

    /// <summary>Runs two seconds of frames, which the menu's fades take, then prints the screen:
    /// the scene, and each active object with its text.</summary>
    public static void RunFrames()
    {
        // At a Time.deltaTime of 1/30 s, 60 frames make two seconds.
        for (int i = 0; i < 60; i++)
            Engine.Frame();
        Console.WriteLine("[" + SceneManager.GetActiveScene().name + "]");
        foreach (GameObject shown in Engine.Objects.Where(o => o.activeInHierarchy))
            Console.WriteLine("  " + shown.name + (shown.GetComponent<Text>() is Text text ? ": " + text.text : ""));
    }

    /// <summary>
    /// Each builder runs when its scene loads, after the objects not kept by DontDestroyOnLoad are
    /// removed.
    /// </summary>
    public static void AddScenes(bool loadingScreen)
    {
        Engine.AddScene("" + Scenes.MainMenu, () =>
        {
            GDK_SFXController sounds = new GameObject("SFXController").AddComponent<GDK_SFXController>();
            // One zero-length clip per SoundType name, in enum order, matching the (int)type index
            // that GDK_SFXController reads.
            Set(sounds, "Clips", Enum.GetNames<SoundType>().Select(name => AudioClip.Create(name, 0, 1, 44100, false)).ToArray());
            GDK_MainMenu menu = new GameObject("MainMenu").AddComponent<GDK_MainMenu>();
            Set(menu, "NextScene", Scenes.WaveLevel);
            Set(menu, "EnableLoadingScreen", loadingScreen);
            Set(menu, "SettingsScreen", Label("SettingsScreen", "Settings"));
            Set(menu, "ExitScreen", Label("ExitScreen", "Exit the game?"));
        });
        // The text takes the value of NextSceneToLoad at the moment the loading scene is built.
        Engine.AddScene("" + Scenes.LoadingScreen, () => Label("Loading", "Loading " + GameManager.Instance.NextSceneToLoad));
        Engine.AddScene("" + Scenes.WaveLevel, () =>
        {
            GameObject spawns = new GameObject("EnemySpawns") { tag = "EnemySpawns" };
            for (int i = 0; i < 6; i++)
                Child(new GameObject("SpawnPoint" + i), spawns).transform.position = new Vector3(4 * i, 0, 10);
            GameObject prefabs = new GameObject("Prefabs");
            // The inactive parent keeps the enemy template from receiving Start and Update and
            // from being found by name.
            prefabs.SetActive(false);
            GameObject enemy = Child(new GameObject("Enemy"), prefabs);
            enemy.AddComponent<EnemyBehaviorManager>();
            // Four counters, EnemyCounter1 to EnemyCounter4, each get a Label and a Count text and
            // start hidden.
            GameObject[] counters = Enumerable.Range(1, 4).Select(i => new GameObject("EnemyCounter" + i)).ToArray();
            foreach (GameObject counter in counters)
            {
                Child(Label("Label", ""), counter);
                Child(Label("Count", "0"), counter);
                counter.SetActive(false);
            }
            WaveManager waves = new GameObject("WaveManager").AddComponent<WaveManager>();
            Set(waves, "enemyLevels", new[] { EnemyLevel.L1, EnemyLevel.L2, EnemyLevel.L5 });
            Set(waves, "enemyPrefab", new[] { enemy });
            Set(waves, "enemyCounter", counters);
            // More than the six points, so the wave takes them all.
            Set(waves, "totalEnemy", 8);
        });
    }

    /// <summary>Sets a serialized field, as loading a scene does.</summary>
    public static void Set(object component, string field, object value) =>
        component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, value);

    static GameObject Label(string name, string text)
    {
        GameObject label = new GameObject(name);
        label.AddComponent<Text>().text = text;
        return label;
    }

    /// <summary>
    /// Setting parent also removes the child from any earlier parent's children; returning the
    /// child lets calls chain.
    /// </summary>
    static GameObject Child(GameObject child, GameObject parent)
    {
        child.transform.parent = parent.transform;
        return child;
    }
}
