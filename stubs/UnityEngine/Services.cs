// Stand-in for Unity's services: Time, Random, Debug, PlayerPrefs, Application, Resources, audio,
// colliders, LineRenderer, attributes, and the Android bridge (there is no Android here).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale { get; set; } = 1;
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        /// <summary>
        /// This is read-only and fixed at 0.02 here. In Unity 0.02 is only the default, and the
        /// property can be set.
        /// </summary>
        public static float fixedDeltaTime => 0.02f;
    }

    public static class Random
    {
        static System.Random generator = new System.Random();
        /// <summary>
        /// A seed gives a different sequence here than in Unity, whose generator differs from
        /// System.Random.
        /// </summary>
        public static void InitState(int seed) => generator = new System.Random(seed);
        /// <summary>Never returns max, unless min == max.</summary>
        public static int Range(int minInclusive, int maxExclusive) =>
            maxExclusive <= minInclusive ? minInclusive : generator.Next(minInclusive, maxExclusive);
        /// <summary>Either end may come out.</summary>
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (maxInclusive - minInclusive) * value;
        public static float value => (float)(generator.Next(0, (1 << 24) + 1) / (double)(1 << 24));
    }

    public static class Debug
    {
        // Standard output is the screen, so the log goes to standard error.
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogException(Exception exception) => Console.Error.WriteLine(exception);
    }

    /// <summary>
    /// Typed as in Unity: a key read with another type than it was set with gives the default.
    /// Save and Application.Quit write them to a file under persistentDataPath.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values = new Dictionary<string, object>();
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        internal static void Load()
        {
            values = new Dictionary<string, object>();
            if (!File.Exists(FilePath)) return;
            foreach (var (key, v) in JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(FilePath)))
                values[key] = v[0] == "int" ? int.Parse(v[1], CultureInfo.InvariantCulture)
                    : v[0] == "float" ? float.Parse(v[1], CultureInfo.InvariantCulture) : (object)v[1];
        }

        public static void Save()
        {
            var saved = new Dictionary<string, string[]>();
            foreach (var (key, v) in values)
                saved[key] = new[] { v is int ? "int" : v is float ? "float" : "string", Convert.ToString(v, CultureInfo.InvariantCulture) };
            File.WriteAllText(FilePath, JsonSerializer.Serialize(saved));
        }

        static T Get<T>(string key, T defaultValue) => values.TryGetValue(key, out var v) && v is T t ? t : defaultValue;
        public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
        public static float GetFloat(string key, float defaultValue = 0) => Get(key, defaultValue);
        public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static bool HasKey(string key) => values.ContainsKey(key);
    }

    public static class Application
    {
        /// <summary>The folder named by UNITY_PERSISTENT_DATA_PATH, else one under the user's local data.</summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "UnityGame");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static event Action quitting;
        public static bool isQuitting { get; internal set; }

        public static void Quit()
        {
            quitting?.Invoke();
            PlayerPrefs.Save();
            isQuitting = true;
        }
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1;
    }

    public class AudioSource : Behaviour
    {
        // There is no audio device here.
        public void Play() { }
    }

    public class Camera : Behaviour { }
    public class Collider2D : Behaviour { }
    public class BoxCollider2D : Collider2D { }
    public class CircleCollider2D : Collider2D { }

    public class LineRenderer : Component
    {
        Vector3[] positions = new Vector3[0];
        public bool enabled { get; set; } = true;
        /// <summary>
        /// This is read-only here and changes only through SetVertexCount. Unity's positionCount
        /// can be assigned.
        /// </summary>
        public int positionCount => positions.Length;
        public void SetVertexCount(int count) => Array.Resize(ref positions, count);
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public static class Resources
    {
        /// <summary>Reads Resources/&lt;path&gt;.txt beside the build output; null when it is absent.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            // systemTypeInstance is ignored and any file found becomes a TextAsset, whereas Unity
            // returns only an asset of the requested type.
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            return File.Exists(file) ? new TextAsset { name = path, text = File.ReadAllText(file) } : null;
        }
    }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Method)] public class RuntimeInitializeOnLoadMethodAttribute : Attribute { }

    /// <summary>The Java side: there is no Android here, so it keeps the calls made on it.</summary>
    public class AndroidJavaObject
    {
        public readonly List<(string methodName, object[] args)> calls = new List<(string, object[])>();
        public AndroidJavaObject(string className, params object[] args) { }
        public void Call(string methodName, params object[] args) => calls.Add((methodName, args));
    }

    public class AndroidJavaProxy
    {
        public AndroidJavaProxy(string javaInterface) { }
    }
}
