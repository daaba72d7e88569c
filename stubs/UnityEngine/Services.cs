// Stand-in for Unity's engine services the game calls: log, time, saved prefs, resources, input,
// camera, sprites, animator, audio and particles. Nothing is rendered, animated or played.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Host.log(message == null ? "Null" : message.ToString());
        }
    }

    public static class Time
    {
        public static float deltaTime { get { return Host.FrameTime; } }
        public static float realtimeSinceStartup { get { return Host.time; } }
    }

    public static class Application
    {
        static string dataPath = ".";

        /// <summary>
        /// Set by the host; the saved prefs and level files live here.
        /// </summary>
        public static string persistentDataPath
        {
            get { return dataPath; }
            // Unity's persistentDataPath is read-only. This setter also drops the cached prefs, so
            // the next read loads them from the new folder.
            set
            {
                dataPath = value;
                PlayerPrefs.Reload();
            }
        }
    }

    /// <summary>
    /// Kept in a plain text file, one key=value a line, in persistentDataPath.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        internal static void Reload()
        {
            values = null;
        }

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(FilePath))
                    {
                        foreach (string line in File.ReadAllLines(FilePath))
                        {
                            int eq = line.IndexOf('=');
                            if (eq > 0)
                            {
                                values[line.Substring(0, eq)] = line.Substring(eq + 1);
                            }
                        }
                    }
                }
                return values;
            }
        }

        static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> kv in Values)
            {
                lines.Add(kv.Key + "=" + kv.Value);
            }
            File.WriteAllLines(FilePath, lines);
        }

        public static bool HasKey(string key)
        {
            return key != null && Values.ContainsKey(key);
        }

        public static int GetInt(string key, int defaultValue)
        {
            // Ints are kept as text. An int read of a key set by SetString parses that text, and
            // GetString on an int key returns its digits, whereas Unity keeps the types apart and
            // gives the default.
            return HasKey(key) && int.TryParse(Values[key], out int v) ? v : defaultValue;
        }

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static void SetInt(string key, int value)
        {
            SetString(key, value.ToString());
        }

        public static string GetString(string key)
        {
            return HasKey(key) ? Values[key] : "";
        }

        public static void SetString(string key, string value)
        {
            if (key == null)
            {
                throw new ArgumentNullException(nameof(key));
            }
            Values[key] = value;
            // The whole file is rewritten on every set, while Unity writes to disk only on Save or
            // quit.
            Save();
        }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    /// <summary>
    /// A prefab the host registered, else a TextAsset from Resources/PATH.xml beside the program.
    /// </summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            if (Host.prefabs.TryGetValue(path, out GameObject prefab))
            {
                return prefab;
            }
            if (!loaded.TryGetValue(path, out Object asset))
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".xml");
                if (File.Exists(file))
                {
                    asset = new TextAsset { name = path, text = File.ReadAllText(file) };
                    loaded[path] = asset;
                }
            }
            return asset;
        }

        public static T Load<T>(string path) where T : Object
        {
            // Any path yields an atlas here, made on first request and reused; Unity returns null
            // when no atlas is at the path.
            if (typeof(T) == typeof(U2D.SpriteAtlas))
            {
                if (!loaded.ContainsKey(path))
                {
                    loaded[path] = new U2D.SpriteAtlas { name = path };
                }
                return (T)loaded[path];
            }
            return Load(path) as T;
        }
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public int fingerId;
        public TouchPhase phase;
    }

    /// <summary>
    /// The mouse button and position are set by the host for one frame; there is no touch.
    /// </summary>
    public static class Input
    {
        static bool down;

        public static Vector3 mousePosition { get; private set; }
        public static int touchCount { get { return 0; } }

        public static Touch GetTouch(int index)
        {
            // Returns a blank touch for any index, where Unity throws for an index with no touch.
            return new Touch();
        }

        public static bool GetMouseButtonDown(int button)
        {
            // Only button 0 can ever report a press; other buttons are always false.
            return button == 0 && down;
        }

        public static void PressMouse(Vector3 position)
        {
            mousePosition = position;
            down = true;
        }

        internal static void EndFrame()
        {
            down = false;
        }
    }

    /// <summary>
    /// Screen and world coordinates are the same.
    /// </summary>
    public class Camera : Behaviour
    {
        static readonly Camera mainCamera = new Camera();

        public static Camera main { get { return mainCamera; } }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            // Returns the point unchanged, with none of Unity's camera projection.
            return position;
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            return position;
        }
    }

    public static class RectTransformUtility
    {
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            // Always succeeds and copies the point, where Unity projects it onto the rect's plane.
            worldPoint = screenPoint;
            return true;
        }

        /// <summary>
        /// A rect covers its position plus or minus half its sizeDelta.
        /// </summary>
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            // Pivot, anchors, scale and rotation are ignored, which Unity's check takes into
            // account.
            Vector3 p = rect.position;
            return Math.Abs(screenPoint.x - p.x) <= rect.sizeDelta.x / 2 && Math.Abs(screenPoint.y - p.y) <= rect.sizeDelta.y / 2;
        }
    }

    /// <summary>
    /// Missing art: a blank sprite that has only its name.
    /// </summary>
    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public struct AnimatorStateInfo
    {
        internal string state;
        public float normalizedTime { get; internal set; }

        public bool IsName(string name)
        {
            return state == name;
        }
    }

    /// <summary>
    /// No clips: the current state is named after the last trigger, and its normalizedTime counts
    /// seconds since that trigger.
    /// </summary>
    public class Animator : Behaviour
    {
        internal List<string> triggers = new List<string>();
        float since;

        public void SetTrigger(string name)
        {
            triggers.Add(name);
            since = Host.time;
        }

        public string state { get { return triggers.Count > 0 ? triggers[triggers.Count - 1] : ""; } }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { state = state, normalizedTime = Host.time - since };
        }

        internal override Component CloneComponent()
        {
            Animator copy = (Animator)base.CloneComponent();
            copy.triggers = new List<string>();
            return copy;
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            // isPlaying stays true until Stop, since no clip plays or ends.
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is discarded, so nothing is added, whereas Unity adds the required component
        /// along with this one.
        /// </summary>
        public RequireComponent(Type type)
        {
        }
    }

    public enum ParticleSystemSimulationSpace
    {
        Local,
        World,
        Custom
    }

    /// <summary>
    /// No renderer, so no particles: the calls do nothing visible.
    /// </summary>
    public class ParticleSystem : Component
    {
        public struct Particle
        {
            public Vector3 position;
        }

        public struct MainModule
        {
            /// <summary>
            /// Fixed at 100, and values set on these modules are lost because each access returns a
            /// fresh struct, while Unity's module setters write to the system.
            /// </summary>
            public int maxParticles { get { return 100; } }
            public ParticleSystemSimulationSpace simulationSpace { get; set; }
            public Transform customSimulationSpace { get; set; }
        }

        public struct EmissionModule
        {
            public bool enabled { get; set; }
        }

        public MainModule main { get { return new MainModule(); } }
        public EmissionModule emission { get { return new EmissionModule(); } }

        public void Play()
        {
        }

        public int GetParticles(Particle[] particles)
        {
            return 0;
        }

        public void SetParticles(Particle[] particles, int size)
        {
        }
    }
}
