// Stand-in for the Unity engine, which is not rebuilt here: only the members that the game's
// scripts call, doing the engine's part that they rest on (the object tree, the messages Awake,
// Start and Update, scenes, input, resources, the console). Engine is the stand-in's own: the
// example registers the scenes with it and runs the frames, as the Unity player does by itself.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static List<Action> later = new List<Action>();
        internal static string activeScene, pendingScene;
        internal static string[] heldKeys = new string[0], pressedKeys = new string[0];

        // The objects of the loaded scene and those kept across loads.
        public static IEnumerable<GameObject> Objects => objects;

        public static void AddScene(string name, Action build) => scenes[name] = build;

        // Runs one frame with the named keys held down, pressed if the last frame did not hold them:
        // a pending scene load, the native callbacks of the last frame, then Start and Update on
        // active behaviours.
        public static void Frame(params string[] keys)
        {
            pressedKeys = keys.Except(heldKeys).ToArray();
            heldKeys = keys;
            if (pendingScene != null)
            {
                objects.RemoveAll(o => !o.Root.kept);
                activeScene = pendingScene;
                pendingScene = null;
                scenes[activeScene]();
            }
            List<Action> due = later;
            later = new List<Action>();
            due.ForEach(callback => callback());
            foreach (MonoBehaviour behaviour in objects.ToList().Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>().ToList()))
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
                behaviour.Call("Update");
            }
        }

        // What a device's native side reports back: it arrives on the next frame.
        internal static void Later(Action callback) => later.Add(callback);

        internal static void Load(string name)
        {
            if (scenes.ContainsKey(name))
                pendingScene = name;
            else
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
        }
    }

    public class Object
    {
        public virtual string name { get; set; }

        public static GameObject Instantiate(GameObject original)
        {
            GameObject copy = original.Copy(null);
            copy.name += "(Clone)";
            return copy;
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Instantiate(original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).Root.kept = true;
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name) : this(name, true) { }

        // An object outside the scene, such as a loaded prefab, is never updated.
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            Add(new Transform());
            if (inScene)
                Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal GameObject Root => transform.parent == null ? this : transform.parent.gameObject.Root;
        IEnumerable<GameObject> Tree => transform.children.SelectMany(child => child.gameObject.Tree).Prepend(this);

        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T GetComponentInChildren<T>() => Tree.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).FirstOrDefault();
        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);

        // Calls the named method on every behaviour of this object; a string value is
        // read as the method's parameter type, as typed input comes in.
        public void SendMessage(string methodName, object value = null)
        {
            object[] args = value == null ? new object[0] : new[] { value };
            if (components.OfType<MonoBehaviour>().ToList().Count(behaviour => behaviour.Call(methodName, args)) == 0)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        internal Component Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            (component as MonoBehaviour)?.Call("Awake");
            return component;
        }

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            copy.transform.parent = parent;
            copy.transform.position = transform.position;
            copy.transform.rotation = transform.rotation;
            foreach (Component component in components.Skip(1))
                copy.Add(component.Copy());
            foreach (Transform child in transform.children.ToList())
                child.gameObject.Copy(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        // A copy with this component's field values, for Instantiate.
        internal virtual Component Copy() => (Component)MemberwiseClone();
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public static void print(object message) => Debug.Log(message);

        // Calls a message method of this behaviour, if it has one; as in Unity, an
        // exception in it is logged and the frame goes on.
        internal bool Call(string method, params object[] args)
        {
            MethodInfo found = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
            if (found == null)
                return false;
            Type[] types = found.GetParameters().Select(p => p.ParameterType).ToArray();
            try
            {
                found.Invoke(this, args.Select((arg, i) => arg is string text && types[i] != typeof(string)
                    ? (types[i].IsEnum ? Enum.Parse(types[i], text) : Convert.ChangeType(text, types[i])) : arg).ToArray());
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
            return true;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public enum RuntimePlatform { Android }

    public static class Application
    {
        // The stand-in is the Android player that the game targets.
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static string productName => Assembly.GetEntryAssembly().GetName().Name;
        public static bool isPlaying { get; private set; } = true;

        // The environment variable PERSISTENT_DATA_PATH points it elsewhere.
        public static string persistentDataPath => Directory.CreateDirectory(Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), productName)).FullName;

        // The device's browser opens the address.
        public static void OpenURL(string url) => Debug.Log("Browser: " + url);

        public static void Quit()
        {
            Debug.Log("Application quits.");
            isPlaying = false;
        }
    }

    public static class Time
    {
        public static float deltaTime => 1f / 30;
    }

    public static class Input
    {
        public static bool GetKeyDown(string name) => Engine.pressedKeys.Contains(name);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) => max > min ? random.Next(min, max) : min;
    }

    public static class Mathf
    {
        public static float MoveTowards(float current, float target, float maxDelta) =>
            Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString() => "(" + x + ", " + y + ", " + z + ")";
    }

    public struct Quaternion
    {
        public float w;
        public static Quaternion identity => new Quaternion { w = 1 };
    }

    public class Texture2D : Object
    {
        public Texture2D(int width, int height) { }
    }

    public class AudioClip : Object
    {
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) => new AudioClip { name = name };
    }

    // Sound is a device: this source plays nothing and prints what it plays.
    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;

        public void Play() => Debug.Log("Audio: " + clip.name + (loop ? " (loop)" : ""));
        public void PlayOneShot(AudioClip clip) => Debug.Log("Audio: " + clip.name);
    }

    public static class Resources
    {
        // Loads a prefab from the Resources folder beside the program, in the stand-in's
        // plain form: one line a child object, its name and its component's type.
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab");
            if (!File.Exists(file))
                return null;
            GameObject root = new GameObject(Path.GetFileName(path), false);
            foreach (string[] line in File.ReadAllLines(file).Select(l => l.Split(' ')))
            {
                GameObject child = new GameObject(line[0], false);
                child.transform.parent = root.transform;
                child.Add((Component)Activator.CreateInstance(typeof(Resources).Assembly.GetTypes().First(t => t.Name == line[1])));
            }
            return root;
        }
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            object read = JsonSerializer.Deserialize(json, objectToOverwrite.GetType(), options);
            foreach (FieldInfo field in objectToOverwrite.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                field.SetValue(objectToOverwrite, field.GetValue(read));
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        // The scene loads on the next frame, replacing all but the kept objects.
        public static void LoadScene(string sceneName) => Engine.Load(sceneName);
        public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class RawImage : MonoBehaviour
    {
        public Texture2D texture;
    }

    public class Button : MonoBehaviour
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        // Listeners added at run time are not copied.
        internal override Component Copy()
        {
            Button copy = (Button)base.Copy();
            copy.onClick = new ButtonClickedEvent();
            return copy;
        }

        public class ButtonClickedEvent
        {
            readonly List<Action> calls = new List<Action>();

            public void AddListener(Action call) => calls.Add(call);
            // A click on the button.
            public void Invoke() => calls.ForEach(call => call());
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour { }
}
