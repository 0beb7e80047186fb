// Stand-in of the Unity engine's small services and value types: Time, Input, KeyCode,
// PlayerPrefs, Application, Resources, JsonUtility, Debug, Random, Mathf, Vector2, Vector3,
// Quaternion, Color, Color32 (UnityEngine) and Unity Ads 2.x/3.x (UnityEngine.Advertisements).
// Written from the calls the game's scripts make; not Unity's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        /// <summary>When above 0, each frame advances time by 1/captureFramerate and first waits for the requests in flight.</summary>
        public static int captureFramerate { get; set; }
    }

    public enum KeyCode { None = 0, Tab = 9, Return = 13 }

    public static class Input
    {
        public static Vector3 mousePosition => Engine.MousePosition;
        public static bool GetMouseButtonDown(int button) => Engine.mouseDown.Contains(button);
        public static bool GetKeyDown(KeyCode key) => Engine.keysDown.Contains(key);
    }

    public static class Application
    {
        /// <summary>Env UNITY_PERSISTENT_DATA_PATH, else ~/.local/share/dinocards; created on use.</summary>
        public static string persistentDataPath
        {
            get
            {
                string p = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(p))
                    p = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "dinocards");
                Directory.CreateDirectory(p);
                return p;
            }
        }

        /// <summary>The version of the scripts' build (Assembly-CSharp), the same under the host and the tests; else "1.0".</summary>
        public static string version =>
            AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == "Assembly-CSharp")
                ?.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion?.Split('+')[0] ?? "1.0";

        /// <summary>
        /// OpenURL only prints the link and records it in Engine.OpenedUrls, whereas Unity hands it
        /// to the system to open.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL: " + url);
            Engine.OpenedUrls.Add(url);
        }

        public static void Quit() => Engine.QuitRequested = true;
    }

    /// <summary>Kept in PlayerPrefs.json in Application.persistentDataPath.</summary>
    public static class PlayerPrefs
    {
        internal static string loadedFrom;
        static Dictionary<string, string> prefs = new Dictionary<string, string>();

        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        static Dictionary<string, string> Prefs
        {
            get
            {
                string file = FilePath;
                if (loadedFrom != file)
                {
                    loadedFrom = file;
                    prefs = File.Exists(file)
                        ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file))
                        : new Dictionary<string, string>();
                }
                return prefs;
            }
        }

        static void Save() => File.WriteAllText(FilePath, JsonSerializer.Serialize(Prefs));

        /// <summary>
        /// SetString and DeleteAll write the file at once, whereas Unity keeps changes in memory
        /// until PlayerPrefs.Save is called or the application quits.
        /// </summary>
        public static void SetString(string key, string value) { Prefs[key] = value; Save(); }
        public static string GetString(string key) => Prefs.TryGetValue(key, out string v) ? v : "";
        public static bool HasKey(string key) => Prefs.ContainsKey(key);
        public static void DeleteAll() { Prefs.Clear(); Save(); }
    }

    public static class Resources
    {
        internal static readonly Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();

        /// <summary>A blank Sprite named after the path's last part, a placeholder prefab, or a blank controller.</summary>
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));

        public static Object Load(string path) => Load(path, typeof(GameObject));

        /// <summary>
        /// Never gives null: a path with no asset yields a new object named after the path's last
        /// part, cached per path and type, whereas Unity returns null for a missing asset.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (cache.TryGetValue((path, systemTypeInstance), out Object o)) return o;
            string last = path.Substring(path.LastIndexOf('/') + 1);
            if (systemTypeInstance == typeof(GameObject) || systemTypeInstance == typeof(Object))
            {
                var prefab = new GameObject(last, true);
                Engine.Populate(prefab);
                o = prefab;
            }
            else
            {
                o = (Object)Activator.CreateInstance(systemTypeInstance, true);
                o.name = last;
            }
            cache[(path, systemTypeInstance)] = o;
            return o;
        }
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        /// <summary>
        /// System.Text.Json also writes public properties, whereas Unity's JsonUtility serializes
        /// fields and not properties.
        /// </summary>
        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);

        public static T FromJson<T>(string json)
        {
            try { return JsonSerializer.Deserialize<T>(json, options); }
            catch (JsonException e) { throw new ArgumentException("JSON parse error: " + e.Message, e); }
        }
    }

    /// <summary>Unity's console: everything goes to standard error.</summary>
    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogWarning(object message) => Console.Error.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);

        public static void LogException(Exception exception)
        {
            Engine.Exceptions.Add(exception);
            Console.Error.WriteLine(exception);
        }
    }

    public static class Random
    {
        static readonly System.Random rng = new System.Random();

        /// <summary>min inclusive, max exclusive.</summary>
        public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
    }

    public static class Mathf
    {
        public static float PingPong(float t, float length)
        {
            float m = t % (length * 2);
            if (m < 0) m += length * 2;
            return length - Math.Abs(m - length);
        }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public override string ToString() => $"({x:F2}, {y:F2})";
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 right => new Vector3(1, 0, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 d = target - current;
            float dist = (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
            if (dist <= maxDistanceDelta || dist == 0f) return target;
            return current + d * (maxDistanceDelta / dist);
        }

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
        public float w;
        public static Quaternion identity => new Quaternion { w = 1 };
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public Color(float r, float g, float b) : this(r, g, b, 1f) { }

        public static Color white => new Color(1, 1, 1, 1);
        public static Color black => new Color(0, 0, 0, 1);

        public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
    }

    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
        public static implicit operator Color32(Color c) =>
            new Color32(ToByte(c.r), ToByte(c.g), ToByte(c.b), ToByte(c.a));

        static byte ToByte(float f) => (byte)Math.Round(Math.Clamp(f, 0f, 1f) * 255f);
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    /// <summary>No ad is ready unless Engine.AdReady is set; a ready ad is then watched to the end at once.</summary>
    public static class Advertisement
    {
        internal static bool initialized;

        public static bool isInitialized => initialized;
        /// <summary>
        /// The game ID and test mode are ignored and initialization finishes at once with no
        /// network call, unlike Unity Ads, which initializes asynchronously.
        /// </summary>
        public static void Initialize(string gameId) => initialized = true;
        public static void Initialize(string gameId, bool testMode) => initialized = true;
        public static bool IsReady(string placementId) => Engine.AdReady;

        /// <summary>
        /// The callback runs before Show returns and no ad is displayed, whereas Unity Ads calls it
        /// later, when the ad closes.
        /// </summary>
        public static void Show(string placementId, ShowOptions showOptions)
        {
            showOptions?.resultCallback?.Invoke(Engine.AdReady ? ShowResult.Finished : ShowResult.Failed);
        }
    }
}
