// Stand-in for the Unity engine's services: Time, Input, Application, Screen, PlayerPrefs,
// Resources, Debug, SystemInfo, WWW and the yield instructions. Settings come from environment
// variables named in the README.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static int frameCount { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static float timeScale = 1f;
        internal static void Advance()
        {
            frameCount++;
            deltaTime = Engine.FrameStep * timeScale;
            time += deltaTime;
            // Real time moves by the fixed frame step and ignores timeScale, whereas Unity reads
            // the wall clock, so here realtimeSinceStartup always equals frameCount × FrameStep.
            realtimeSinceStartup += Engine.FrameStep;
        }
        internal static void Reset() { time = 0; deltaTime = 0; frameCount = 0; realtimeSinceStartup = 0; }
    }

    public enum KeyCode { Escape = 27 }
    public enum TouchPhase { Began, Moved, Ended }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    /// Input of the current frame, set by the start's commands (Engine.QueueInput).
    public static class Input
    {
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static readonly List<Touch> touchList = new List<Touch>();
        public static Vector3 mousePosition;
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
        public static int touchCount { get { return touchList.Count; } }
        public static Touch GetTouch(int index) { return touchList[index]; }

        /// Presses a key for this frame.
        public static void PressKey(KeyCode key) { keys.Add(key); }
        /// Sets a finger touching the screen this frame.
        public static void SetTouch(Touch t) { touchList.Add(t); mousePosition = t.position; }
        internal static void Clear() { keys.Clear(); touchList.Clear(); }
    }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        /// Where PlayerPrefs and written files are kept: GAME_DATA_DIR, else ./save.
        public static string persistentDataPath
        {
            get
            {
                string p = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                if (string.IsNullOrEmpty(p)) p = Path.Combine(Directory.GetCurrentDirectory(), "save");
                Directory.CreateDirectory(p);
                return p;
            }
        }
        /// The game's assets folder: GAME_ASSETS_DIR, or the build folder. The level tools write its
        /// Resources/, which Resources.Load reads first.
        public static string dataPath
        {
            get
            {
                string p = Environment.GetEnvironmentVariable("GAME_ASSETS_DIR");
                return (string.IsNullOrEmpty(p) ? AppContext.BaseDirectory : p).TrimEnd('/', '\\');
            }
        }
        public static string streamingAssetsPath { get { return Path.Combine(dataPath, "StreamingAssets"); } }
        /// GAME_OFFLINE=1 makes the device offline.
        public static NetworkReachability internetReachability
        {
            get { return Environment.GetEnvironmentVariable("GAME_OFFLINE") == "1" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork; }
        }
        public static void LoadLevel(string name) { Engine.RequestLoad(name, false); }
        public static void LoadLevelAdditive(string name) { Engine.RequestLoad(name, true); }
        public static AsyncOperation LoadLevelAsync(string name) { Engine.RequestLoad(name, false); return new AsyncOperation(); }
        /// <summary>
        /// Unity closes the player, and ignores Quit in the editor; here Quit only prints a line
        /// and sets Engine.QuitRequested, which tests read.
        /// </summary>
        public static void Quit() { Console.WriteLine("Application.Quit"); Engine.QuitRequested = true; }
    }

    public class AsyncOperation
    {
        readonly int frame = Time.frameCount;
        /// <summary>
        /// In Unity, isDone follows the load's own progress; here it turns true on any frame after
        /// the call, whatever was loaded.
        /// </summary>
        public bool isDone { get { return Time.frameCount > frame; } }
    }

    public static class SleepTimeout { public const int NeverSleep = -1; }

    public static class Screen
    {
        /// <summary>
        /// Unlike Unity's read-only Screen.width and Screen.height, which report the real display,
        /// these are fixed 960×640 fields that code may assign.
        /// </summary>
        public static int width = 960;
        public static int height = 640;
        public static int sleepTimeout;
    }

    /// Kept in PlayerPrefs.json under Application.persistentDataPath.
    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> values;
        static bool dirty;
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }
        static Dictionary<string, JsonElement> Values
        {
            get
            {
                if (values == null)
                    values = File.Exists(FilePath)
                        ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath))
                        : new Dictionary<string, JsonElement>();
                return values;
            }
        }
        static void Set(string key, object v) { Values[key] = JsonSerializer.SerializeToElement(v); dirty = true; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue)
        {
            JsonElement e;
            return Values.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.Number ? (int)e.GetDouble() : defaultValue;
        }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue)
        {
            JsonElement e;
            return Values.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.String ? e.GetString() : defaultValue;
        }
        public static void Save() { dirty = true; Flush(); }
        internal static void Flush()
        {
            if (!dirty) return;
            dirty = false;
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values, new JsonSerializerOptions { WriteIndented = true }));
        }
        /// Forgets what is held in memory, so that the file is read again (a new start).
        public static void Reload() { values = null; dirty = false; }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
        public override string ToString() { return text; }
    }

    /// Text from the Resources folder of Application.dataPath or beside the build; prefabs from the
    /// start's builders.
    public static class Resources
    {
        public static Object Load(string path)
        {
            GameObject prefab = Engine.LoadPrefab(path);
            if (prefab != null) return prefab;
            foreach (string dir in new[] { Application.dataPath, AppContext.BaseDirectory })
                foreach (string ext in new[] { ".txt", ".json", ".bytes" })
                {
                    string file = Path.Combine(dir, "Resources", path + ext);
                    if (File.Exists(file)) return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
                }
            return null;
        }
        public static T Load<T>(string path) where T : Object { return Load(path) as T; }
    }

    public static class Debug
    {
        /// Log and LogWarning go to standard error when GAME_LOG=1; errors always do.
        static readonly bool verbose = Environment.GetEnvironmentVariable("GAME_LOG") == "1";
        public static void Log(object message) { if (verbose) Console.Error.WriteLine(message); }
        public static void LogWarning(object message) { if (verbose) Console.Error.WriteLine("warning: " + message); }
        public static void LogError(object message) { Console.Error.WriteLine("error: " + message); }
    }

    public static class SystemInfo
    {
        /// GAME_DEVICE_ID, else one id per save folder.
        public static string deviceUniqueIdentifier
        {
            get
            {
                string id = Environment.GetEnvironmentVariable("GAME_DEVICE_ID");
                if (!string.IsNullOrEmpty(id)) return id;
                // Without GAME_DEVICE_ID the id is a hash of the save folder path, so a different
                // GAME_DATA_DIR gives a different id; Unity returns an id tied to the device.
                uint h = 2166136261;
                foreach (char c in Application.persistentDataPath) h = (h ^ c) * 16777619;
                return "device" + h.ToString("x8");
            }
        }
    }

    public class YieldInstruction { }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// A real HTTP GET, done when the constructor returns; offline, an error and no answer.
    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        public string url { get; private set; }
        public byte[] bytes { get; private set; }
        public string error { get; private set; }
        public bool isDone { get { return true; } }
        public WWW(string url)
        {
            this.url = url;
            try
            {
                if (Application.internetReachability == NetworkReachability.NotReachable) throw new HttpRequestException("No network");
                HttpResponseMessage r = client.GetAsync(url).GetAwaiter().GetResult();
                bytes = r.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                if (!r.IsSuccessStatusCode) error = (int)r.StatusCode + " " + r.ReasonPhrase;
            }
            catch (Exception e) { error = e.Message; bytes = new byte[0]; }
        }
        public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
        /// <summary>
        /// This always returns a new 1×1 texture and ignores the downloaded bytes, whereas Unity
        /// decodes the image data into the texture.
        /// </summary>
        public Texture2D texture { get { return new Texture2D(1, 1); } }
        public static string EscapeURL(string s) { return Uri.EscapeDataString(s).Replace("%20", "+"); }
    }
}
