// Stand-in for the Unity engine (UnityEngine), which is not rebuilt: only the types and members that
// src/ uses, with Unity's life cycle for them, and Host, through which example/ and tests/ build
// scenes, run frames and give input. Nothing is drawn; positions are screen fractions as GUI
// elements use them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Only a null reference counts as false in this stub; in Unity, a destroyed object also
        /// tests false.
        /// </summary>
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null);
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        /// <summary>Made while a scene builder runs, the object belongs to that scene.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => active;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            if (!Host.live) return;
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
            {
                if (value) Host.Wake(b);
                else Host.Disable(b);
            }
        }

        public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.active && o.name == name);

        /// <summary>
        /// Any tag is accepted here and an unmatched one gives null, unlike Unity, which throws for
        /// a tag that is not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Host.objects.FirstOrDefault(o => o.active && o.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, -1);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Host.invokes.Add(new Host.Call { target = this, method = methodName, at = Time.now + time, repeat = repeatRate });

        public static void print(object message) => Console.WriteLine(message);

        /// <summary>Calls the named method, private ones too, when this behaviour has it.</summary>
        internal void Send(string methodName)
        {
            var key = (GetType(), methodName);
            if (!methods.TryGetValue(key, out MethodInfo method))
                methods[key] = method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        /// <summary>Nothing is rotated here, so a direction stays as it is.</summary>
        public Vector3 TransformDirection(Vector3 direction) => direction;
    }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

        public Rect GetScreenRect() => new Rect(pixelInset.x + transform.position.x * Screen.width,
            pixelInset.y + transform.position.y * Screen.height, pixelInset.width, pixelInset.height);
    }

    public class GUIText : Behaviour
    {
        public string text = "";
        public int fontSize;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// Nothing plays in this stub, so isPlaying stays true until Stop; in Unity, it turns false
        /// once the clip ends.
        /// </summary>
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    /// <summary>Moves freely above the ground at y = 0, rests on it and never passes through it.</summary>
    public class CharacterController : Component
    {
        public bool isGrounded { get; private set; }

        public void Move(Vector3 motion)
        {
            Vector3 p = transform.position + motion;
            isGrounded = p.y <= 0;
            if (isGrounded) p.y = 0;
            transform.position = p;
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###}, {2:0.###})", x, y, z);
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public bool Contains(Vector3 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "[{0:0.#}, {1:0.#}, {2:0.#} x {3:0.#}]", x, y, width, height);
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public static class Mathf
    {
        public static int RoundToInt(float f) => (int)Math.Round(f);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        /// <summary>From min up to max, max excluded; min when max is not above it.</summary>
        public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        internal static bool mouseDown;
        internal static KeyCode keyDown;
        public static Vector3 mousePosition { get; internal set; }
        public static bool multiTouchEnabled { get; set; }
        /// <summary>
        /// Only button 0 ever reports down in this stub; Unity also reports the right and middle
        /// buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
        public static bool GetKeyDown(KeyCode key) => key != KeyCode.None && key == keyDown;
    }

    public static class Screen
    {
        /// <summary>
        /// The screen is fixed at 1280 by 800 here, whereas Unity reports the real window size.
        /// </summary>
        public static int width => 1280;
        public static int height => 800;
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>Game time, which stands still while timeScale is 0.</summary>
        internal static float now;
        /// <summary>
        /// Every frame lasts 1/60 second here before timeScale is applied, whereas Unity uses the
        /// real time each frame took.
        /// </summary>
        public static float deltaTime => Host.FrameTime * timeScale;
    }

    public static class Application
    {
        public static void LoadLevel(string name) => Host.pending = name;
        /// <summary>
        /// The URL is only printed in this stub; Unity opens it.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>(StringComparer.Ordinal);
        internal static string file;

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);

        static void Set(string key, object value)
        {
            values[key] = value;
            // Every set rewrites the whole file at once, whereas Unity writes PlayerPrefs to disk
            // on Save or when the application quits.
            if (file != null)
                File.WriteAllLines(file, values.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "string") + "\t" + p.Value));
        }
    }

    /// <summary>The host's part of the engine: scenes, frames and input.</summary>
    public static class Host
    {
        public const float FrameTime = 1f / 60;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Call> invokes = new List<Call>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static string scene = "", pending;
        internal static bool live;

        internal class Call { public MonoBehaviour target; public string method; public float at, repeat; }

        public static IReadOnlyList<GameObject> Objects => objects;
        public static IEnumerable<KeyValuePair<string, object>> Prefs => PlayerPrefs.values;

        /// <summary>A builder makes, in code, the objects that the scene holds and wires their fields.</summary>
        public static void Register(string sceneName, Action build) => builders[sceneName] = build;

        /// <summary>Keeps PlayerPrefs in the file, reading what it already holds.</summary>
        public static void KeepPrefsIn(string path)
        {
            PlayerPrefs.file = path;
            if (!File.Exists(path)) return;
            foreach (string[] f in File.ReadAllLines(path).Select(l => l.Split('\t', 3)).Where(f => f.Length == 3))
                PlayerPrefs.values[f[0]] = f[1] == "int" ? int.Parse(f[2], CultureInfo.InvariantCulture) : f[2];
        }

        public static void ClearPrefs() => PlayerPrefs.values.Clear();

        /// <summary>Unloads the scene and builds the named one: Awake, then OnEnable, for its active objects.</summary>
        public static void Load(string sceneName)
        {
            if (!builders.TryGetValue(sceneName, out Action build))
            {
                Console.WriteLine("Scene '" + sceneName + "' couldn't be loaded: no scene of that name is registered");
                return;
            }
            foreach (MonoBehaviour b in Behaviours()) Disable(b);
            objects.Clear();
            invokes.Clear();
            scene = sceneName;
            live = false;
            build();
            live = true;
            foreach (MonoBehaviour b in Behaviours())
                if (b.gameObject.activeSelf) Wake(b);
        }

        internal static void Wake(MonoBehaviour b)
        {
            if (!b.awake)
            {
                b.awake = true;
                b.Send("Awake");
            }
            if (b.enabled) b.Send("OnEnable");
        }

        internal static void Disable(MonoBehaviour b)
        {
            if (b.awake && b.enabled) b.Send("OnDisable");
        }

        /// <summary>The behaviours of active objects, as they stand when asked.</summary>
        static List<MonoBehaviour> Behaviours() =>
            objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        static bool Runs(MonoBehaviour b) => b.gameObject.activeSelf && b.enabled && b.gameObject.components.Contains(b);

        /// <summary>
        /// One frame: Start, Update, due invokes, OnGUI, then a scene load that was asked for; true when
        /// one was loaded.
        /// </summary>
        public static bool Frame()
        {
            Time.now += Time.deltaTime;
            foreach (MonoBehaviour b in Behaviours())
            {
                if (!b.awake) Wake(b);
                if (Runs(b) && !b.started)
                {
                    b.started = true;
                    b.Send("Start");
                }
            }
            SendToStarted("Update");
            foreach (Call call in invokes.Where(c => c.at <= Time.now).ToList())
            {
                if (call.repeat >= 0) call.at += call.repeat;
                else invokes.Remove(call);
                call.target.Send(call.method);
            }
            SendToStarted("OnGUI");
            Input.mouseDown = false;
            Input.keyDown = KeyCode.None;
            if (pending == null) return false;
            string next = pending;
            pending = null;
            Load(next);
            return true;
        }

        static void SendToStarted(string message)
        {
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started))
                if (Runs(b)) b.Send(message);
        }

        /// <summary>Frames at 60 a second for the given seconds of real time.</summary>
        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / FrameTime); i++) Frame();
        }

        /// <summary>The left mouse button goes down at the pixel (origin bottom left) in the next frame.</summary>
        public static void Click(float x, float y)
        {
            Input.mousePosition = new Vector3(x, y, 0);
            Input.mouseDown = true;
        }

        /// <summary>The key goes down in the next frame.</summary>
        public static void Key(KeyCode key) => Input.keyDown = key;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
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
        public static Scene GetActiveScene() => new Scene { name = Host.scene };
    }
}

namespace UnityEngine.SocialPlatforms
{
    // Nothing of it is used; AchievementUnlocker names the namespace.
    internal class Unused { }
}
