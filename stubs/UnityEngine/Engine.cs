// Stand-in for the Unity engine's player loop: the frame step, messages found by name,
// coroutines, level loading, Time, Debug and PlayerPrefs (kept in a plain text file).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host's side of the engine: the start and the tests register scene builders and step
    /// frames here.
    /// </summary>
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>
        /// One frame: Start once before a behaviour's first Update, Update on every active
        /// behaviour, then the coroutines whose wait has run out in game time.
        /// </summary>
        public static void Step(float frameTime)
        {
            Time.deltaTime = frameTime * Time.timeScale;
            Time.now += Time.deltaTime;
            foreach (MonoBehaviour behaviour in ActiveBehaviours().Where(b => !b.started))
            {
                if (IsRunning(behaviour))
                {
                    behaviour.started = true;
                    Send(behaviour, "Start", null);
                }
            }
            foreach (MonoBehaviour behaviour in ActiveBehaviours().Where(b => b.started))
            {
                if (IsRunning(behaviour))
                    Send(behaviour, "Update", null);
            }
            foreach (Coroutine coroutine in coroutines.ToList())
            {
                if (!IsRunning(coroutine.owner))
                    coroutines.Remove(coroutine);
                else if (Time.now >= coroutine.resumeAt)
                    Resume(coroutine);
            }
            Time.frameCount++;
        }

        /// <summary>
        /// Takes every object, coroutine and clock value away, for a test's fresh scene.
        /// </summary>
        public static void Clear()
        {
            objects.ToList().ForEach(Object.Destroy);
            coroutines.Clear();
            Time.now = 0;
            Time.timeScale = 1;
        }

        internal static void LoadLevel(string name)
        {
            Action build;
            if (!sceneBuilders.TryGetValue(name, out build))
            {
                Debug.Log("Error: scene '" + name + "' is not known");
                return;
            }
            foreach (GameObject gameObject in objects.Where(o => !Root(o).keptOnLoad).ToList())
                Object.Destroy(gameObject);
            build();
        }

        /// <summary>
        /// Sends a message to every behaviour of the object that has a method of that name.
        /// </summary>
        internal static void SendMessage(GameObject target, string message, object argument)
        {
            foreach (MonoBehaviour behaviour in target.GetComponents<MonoBehaviour>())
                Send(behaviour, message, argument);
        }

        internal static void Enable(MonoBehaviour behaviour)
        {
            if (!IsRunning(behaviour))
                return;
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                Send(behaviour, "Awake", null);
            }
            if (IsRunning(behaviour))
                Send(behaviour, "OnEnable", null);
        }

        internal static void Resume(Coroutine coroutine)
        {
            if (!coroutine.routine.MoveNext())
            {
                coroutines.Remove(coroutine);
                return;
            }
            WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
            coroutine.resumeAt = Time.now + (wait == null ? 0 : wait.seconds);
            if (!coroutines.Contains(coroutine))
                coroutines.Add(coroutine);
        }

        static GameObject Root(GameObject gameObject)
        {
            Transform root = gameObject.transform;
            while (root.parent != null)
                root = root.parent;
            return root.gameObject;
        }

        static bool IsRunning(MonoBehaviour behaviour)
        {
            return !behaviour.destroyed && behaviour.gameObject.activeSelf;
        }

        static List<MonoBehaviour> ActiveBehaviours()
        {
            return objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
        }

        // The nearest class that declares the method wins, private ones included, so a derived
        // class's Awake hides its base's.
        static void Send(MonoBehaviour behaviour, string message, object argument)
        {
            for (Type type = behaviour.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public
                    | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (method != null)
                {
                    method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { argument });
                    return;
                }
            }
        }
    }

    public static class Application
    {
        public static void LoadLevel(string name)
        {
            Engine.LoadLevel(name);
        }

        public static void LoadLevelAsync(string name)
        {
            Engine.LoadLevel(name);
        }
    }

    public static class Time
    {
        internal static double now;

        public static float deltaTime;
        public static float timeScale = 1;
        public static int frameCount;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Debug
    {
        // A player build, not a development build.
        public static bool isDebugBuild { get { return false; } }

        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        // There is no renderer, so nothing is drawn.
        public static void DrawRay(Vector3 start, Vector3 direction, Color color)
        {
        }
    }

    /// <summary>
    /// Values in memory, loaded from and saved to the file that PLAYERPREFS_PATH names, one
    /// "key TAB type TAB value" a line; with no path they live only in memory.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> stored;

        static string FilePath { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_PATH"); } }

        static Dictionary<string, object> Values
        {
            get
            {
                if (stored == null)
                {
                    stored = new Dictionary<string, object>();
                    if (!string.IsNullOrEmpty(FilePath) && File.Exists(FilePath))
                    {
                        foreach (string[] line in File.ReadAllLines(FilePath).Select(l => l.Split('\t')).Where(l => l.Length == 3))
                            stored[line[0]] = line[1] == "int" ? int.Parse(line[2], CultureInfo.InvariantCulture)
                                : line[1] == "float" ? float.Parse(line[2], CultureInfo.InvariantCulture) : (object)line[2];
                    }
                }
                return stored;
            }
        }

        static T Get<T>(string key, T defaultValue)
        {
            object value;
            return Values.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
        }

        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void SetFloat(string key, float value) { Values[key] = value; }
        public static void SetString(string key, string value) { Values[key] = value; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteAll() { Values.Clear(); }

        public static void Save()
        {
            if (string.IsNullOrEmpty(FilePath))
                return;
            File.WriteAllLines(FilePath, Values.Select(pair => pair.Key + "\t"
                + (pair.Value is int ? "int" : pair.Value is float ? "float" : "string") + "\t"
                + Convert.ToString(pair.Value, CultureInfo.InvariantCulture)));
        }
    }
}
