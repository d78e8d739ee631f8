// Stand-in of the Unity engine (not the engine): the player loop, time, input, application,
// screen, log, PlayerPrefs and Resources. Host holds the calls that the host program makes in
// Unity's place: run a frame, set input, set the build list and scene loader, register an asset.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        static readonly List<MonoBehaviour> pending = new List<MonoBehaviour>();
        internal static int loading;

        // One frame: Start, Update, coroutines and invokes, OnGUI; then the deferred destroys and
        // scene load.
        public static void RunFrame(float realDelta)
        {
            // Unlike Unity's player loop, no FixedUpdate or LateUpdate is ever called, and OnGUI
            // runs once per frame rather than once per GUI event.
            Time.Advance(realDelta);
            Input.Advance();
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (Live(b) && !b.started)
                {
                    b.started = true;
                    b.Call("Start");
                }
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (Live(b) && b.started) b.Call("Update");
            foreach (Coroutine c in routines.ToArray())
                if (c.stopped || c.owner.destroyed || !c.Step()) routines.Remove(c);
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (Live(b)) b.Call("OnGUI");
            foreach (Object o in destroyQueue.ToArray()) DestroyNow(o);
            destroyQueue.Clear();
            int scene = SceneManager.toLoad;
            if (scene < 0) return;
            SceneManager.toLoad = -1;
            foreach (GameObject g in objects.ToArray())
                if (g.transform.parent == null && !g.kept) DestroyNow(g);
            SceneManager.active = scene;
            Layout(() => SceneManager.loader(scene));
        }

        // Builds objects as a scene file would: Awake and OnEnable wait until the build is done.
        public static void Layout(Action build)
        {
            loading++;
            try
            {
                build();
            }
            finally
            {
                loading--;
            }
            if (loading > 0) return;
            MonoBehaviour[] woken = pending.ToArray();
            pending.Clear();
            foreach (MonoBehaviour b in woken)
                if (!b.destroyed && b.gameObject.activeInHierarchy) Wake(b);
        }

        public static void SetBuildList(string[] sceneNames, Action<int> loader)
        {
            SceneManager.buildList = sceneNames;
            SceneManager.loader = loader;
        }

        // The pointer's screen position and whether its button is held, for the next frame.
        public static void Pointer(Vector3 screenPosition, bool held)
        {
            Input.nextPosition = screenPosition;
            Input.nextHeld = held;
        }

        // A key pressed in the next frame.
        public static void Press(KeyCode key) => Input.nextKeys.Add(key);

        // An asset that Resources.Load finds under path; it leaves the scene.
        public static void Register(string path, GameObject asset)
        {
            foreach (Transform t in asset.GetComponentsInChildren<Transform>())
            {
                objects.Remove(t.gameObject);
                behaviours.RemoveAll(b => b.gameObject == t.gameObject);
                t.gameObject.asset = true;
            }
            assets[path] = asset;
        }

        // A fresh engine: every object gone, time, input and platform as at launch.
        public static void Reset()
        {
            foreach (GameObject g in objects.ToArray())
                if (g.transform.parent == null) DestroyNow(g);
            routines.Clear();
            destroyQueue.Clear();
            pending.Clear();
            SceneManager.active = SceneManager.toLoad = -1;
            Time.timeScale = 1;
            Time.Advance(0);
            Time.now = Time.real = 0;
            Input.nextHeld = false;
            Input.nextKeys.Clear();
            Input.Advance();
            Input.Advance();
            Application.platform = RuntimePlatform.LinuxPlayer;
            Application.quitRequests = 0;
            AudioListener.volume = 1;
            AndroidJavaObject.Reset();
        }

        internal static void Added(MonoBehaviour b)
        {
            behaviours.Add(b);
            if (loading > 0) pending.Add(b);
            else if (b.gameObject.activeInHierarchy) Wake(b);
        }

        internal static void Wake(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                b.Call("Awake");
            }
            if (b.enabled && b.gameObject.activeInHierarchy) b.Call("OnEnable");
        }

        static bool Live(MonoBehaviour b) => !b.destroyed && b.awoken && b.enabled && b.gameObject.activeInHierarchy;

        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is Component c)
            {
                // Destroying calls OnDisable but never OnDestroy, which Unity calls on a destroyed
                // behaviour.
                if (c is MonoBehaviour b && Live(b)) b.Call("OnDisable");
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                behaviours.Remove(c as MonoBehaviour);
                return;
            }
            GameObject g = (GameObject)o;
            if (g.activeInHierarchy) GameObject.Activation(g, false);
            g.destroyed = true;
            foreach (Transform child in g.transform.children.ToArray()) DestroyNow(child.gameObject);
            foreach (Component part in g.components)
            {
                part.destroyed = true;
                behaviours.Remove(part as MonoBehaviour);
            }
            g.transform.parent = null;
            objects.Remove(g);
        }
    }

    public static class Time
    {
        internal static double now, real;

        public static float timeScale { get; set; } = 1;
        public static float deltaTime { get; private set; }
        public static float time => (float)now;
        /// <summary>
        /// Advances only by the deltas passed to RunFrame, not with the wall clock as in Unity.
        /// </summary>
        public static float realtimeSinceStartup => (float)real;

        internal static void Advance(float realDelta)
        {
            deltaTime = realDelta * timeScale;
            now += deltaTime;
            real += realDelta;
        }
    }

    public enum KeyCode
    {
        None = 0,
        Escape = 27
    }

    // Down and Up are true only on the frame the button's state changes.
    public static class Input
    {
        internal static Vector3 nextPosition;
        internal static bool nextHeld;
        internal static readonly HashSet<KeyCode> nextKeys = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static bool held, wasHeld;

        public static Vector3 mousePosition { get; private set; }

        /// <summary>
        /// Only button 0 ever reads as pressed, while Unity also reports the right and middle
        /// buttons.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetMouseButtonDown(int button) => button == 0 && held && !wasHeld;
        public static bool GetMouseButtonUp(int button) => button == 0 && !held && wasHeld;
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);

        internal static void Advance()
        {
            mousePosition = nextPosition;
            wasHeld = held;
            held = nextHeld;
            keys.Clear();
            keys.UnionWith(nextKeys);
            nextKeys.Clear();
        }
    }

    public enum RuntimePlatform
    {
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13
    }

    // platform, persistentDataPath and streamingAssetsPath are set by the host.
    public static class Application
    {
        /// <summary>
        /// Settable so the host can pick the platform; in Unity it is read-only and reports the
        /// device the player runs on.
        /// </summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
        public static string persistentDataPath { get; set; } =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-player");
        public static string streamingAssetsPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");

        // Read by the host: how often the app asked to quit.
        public static int quitRequests { get; internal set; }

        public static void Quit()
        {
            // Only logs and counts, and the program keeps running, unlike a Unity player, which
            // quits.
            Debug.Log("Application.Quit");
            quitRequests++;
        }
    }

    // A fixed phone size.
    public static class Screen
    {
        public static int width => 1080;
        public static int height => 1920;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
    }

    // Strings kept in PlayerPrefs.txt under Application.persistentDataPath, read on every call.
    public static class PlayerPrefs
    {
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        static Dictionary<string, string> Read() => !File.Exists(FilePath) ? new Dictionary<string, string>() :
            File.ReadAllLines(FilePath).Select(l => l.Split('=')).ToDictionary(p => Uri.UnescapeDataString(p[0]), p => Uri.UnescapeDataString(p[1]));

        public static string GetString(string key, string defaultValue) => Read().TryGetValue(key, out string v) ? v : defaultValue;

        public static void SetString(string key, string value)
        {
            // Only strings are kept, and every write goes to disk at once, while Unity holds prefs
            // in memory and saves them on Save or at quit.
            Dictionary<string, string> prefs = Read();
            prefs[key] = value;
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, prefs.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value)));
        }
    }

    // What the host registered under that path.
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object => Host.assets.TryGetValue(path, out Object o) ? o as T : null;
    }
}
