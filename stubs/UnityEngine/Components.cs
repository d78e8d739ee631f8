// Stand-in of the Unity engine (not the engine): the built-in components the scripts use, the
// camera and ray casts as an orthographic camera looking straight down, UI, GUI, audio, scenes and
// web requests. Nothing is drawn or heard; state is kept where the host can read it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        // The active camera tagged "MainCamera".
        public static Camera main => Host.objects.Where(g => g.activeInHierarchy && g.tag == "MainCamera")
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        // Screen right is world +x, screen up is world +z; z of the screen point is its depth.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float scale = 2 * orthographicSize / Screen.height;
            Vector3 c = transform.position;
            return new Vector3(c.x + (position.x - Screen.width / 2f) * scale, c.y - position.z, c.z + (position.y - Screen.height / 2f) * scale);
        }

        public Ray ScreenPointToRay(Vector3 position) =>
            new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), new Vector3(0, -1, 0));
    }

    public struct Ray
    {
        public Vector3 origin { get; }
        public Vector3 direction { get; }

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction / direction.magnitude;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; internal set; }
    }

    public struct LayerMask
    {
        public int value { get; set; }

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public class Collider : Component
    {
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public static class Physics
    {
        // Hits the horizontal plane through each collider whose layer is in the mask (within a
        // BoxCollider's x and z extent), nearest first.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            float best = float.MaxValue;
            foreach (GameObject g in Host.objects)
            {
                Collider c = g.GetComponent<Collider>();
                if (c == null || !g.activeInHierarchy || (layerMask & (1 << g.layer)) == 0 || ray.direction.y == 0) continue;
                Vector3 at = g.transform.position;
                float t = (at.y - ray.origin.y) / ray.direction.y;
                Vector3 p = ray.origin + ray.direction * t;
                if (t < 0 || t > maxDistance || t >= best) continue;
                if (c is BoxCollider box && (Math.Abs(p.x - at.x) > box.size.x / 2 || Math.Abs(p.z - at.z) > box.size.z / 2)) continue;
                best = t;
                hitInfo = new RaycastHit { point = p };
            }
            return best < float.MaxValue;
        }
    }

    public class Rigidbody : Component
    {
        /// <summary>
        /// The velocity is only stored and never moves the body, and MovePosition below moves it at
        /// once. Unity integrates velocity and applies MovePosition in the next physics step.
        /// </summary>
        public Vector3 velocity { get; set; }
        public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }

        public void MovePosition(Vector3 position) => transform.position = position;

        public void MoveRotation(Quaternion rot) => transform.rotation = rot;
    }

    public class Material : Object
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;

        public Vector2 GetTextureOffset(string name) => offsets.TryGetValue(name, out Vector2 v) ? v : default;
    }

    public class Renderer : Component
    {
        public Material material { get; } = new Material();
    }

    // No animation plays; a trigger stays set where GetBool reads it.
    public class Animator : Behaviour
    {
        readonly HashSet<string> triggers = new HashSet<string>();

        public void SetTrigger(string name) => triggers.Add(name);

        public bool GetBool(string name) => triggers.Contains(name);
    }

    public class ParticleSystem : Component
    {
        Particle[] live = new Particle[0];
        int max = 1000;

        public struct Particle
        {
            public Vector3 position { get; set; }
        }

        public struct MainModule
        {
            readonly ParticleSystem system;

            internal MainModule(ParticleSystem system)
            {
                this.system = system;
            }

            public int maxParticles { get => system.max; set => system.max = value; }
        }

        public MainModule main => new MainModule(this);
        public bool isPlaying { get; private set; }

        /// <summary>
        /// Play only sets the flag and emits nothing, so GetParticles returns 0 until SetParticles
        /// fills the list; Unity starts emitting.
        /// </summary>
        public void Play() => isPlaying = true;

        public int GetParticles(Particle[] particles)
        {
            int n = Math.Min(particles.Length, live.Length);
            Array.Copy(live, particles, n);
            return n;
        }

        public void SetParticles(Particle[] particles, int size) => live = particles.Take(size).ToArray();
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true for good once set, while in Unity it turns false when the clip ends
        /// or is stopped.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1;
    }

    public class GUIStyleState
    {
        public Color textColor { get; set; }
    }

    public class GUIStyle
    {
        public int fontSize { get; set; }
        public GUIStyleState normal { get; } = new GUIStyleState();
    }

    public static class GUILayout
    {
        // Read by the host: the text last drawn.
        public static string lastLabel { get; private set; }

        public static void Label(string text, GUIStyle style) => lastLabel = text;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) => calls.Add(call);

        public void RemoveListener(UnityAction call) => calls.Remove(call);

        public void Invoke()
        {
            foreach (UnityAction call in calls.ToArray()) call();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; }
    }

    public class Image : Behaviour
    {
        public float fillAmount { get; set; } = 1;
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    // The host sets the build list and the loader; a load takes effect at the end of the frame.
    public static class SceneManager
    {
        internal static string[] buildList = new string[0];
        internal static Action<int> loader;
        internal static int active = -1, toLoad = -1;

        public static Scene GetActiveScene() => new Scene { name = active < 0 ? "" : buildList[active], buildIndex = active };

        public static void LoadScene(string sceneName) => LoadScene(Array.IndexOf(buildList, sceneName));

        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= buildList.Length) Debug.Log("Scene couldn't be loaded: " + sceneBuildIndex);
            else toLoad = sceneBuildIndex;
        }
    }
}

namespace UnityEngine.Networking
{
    // Reads a local path; the text is "" when the file is missing.
    public class UnityWebRequest
    {
        string uri;

        public DownloadHandler downloadHandler { get; } = new DownloadHandler();

        public static UnityWebRequest Get(string uri) => new UnityWebRequest { uri = uri };

        /// <summary>
        /// Reads the file at once and returns an operation that is already done, where Unity sends
        /// the request and finishes it over later frames.
        /// </summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            downloadHandler.text = File.Exists(uri) ? File.ReadAllText(uri) : "";
            return new UnityWebRequestAsyncOperation { isDone = true };
        }
    }

    public class DownloadHandler
    {
        public string text { get; internal set; }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
    }
}
