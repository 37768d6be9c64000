// Stand-in for the Unity engine: time, input, the application and device, PlayerPrefs and the log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        static float scale = 1f;

        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static float timeSinceLevelLoad { get; internal set; }
        public static int frameCount { get; private set; }

        public static float timeScale
        {
            get { return scale; }
            set { scale = Math.Max(0f, value); }
        }

        internal static void Advance(float step)
        {
            frameCount++;
            unscaledDeltaTime = step;
            deltaTime = step * scale;
            time += deltaTime;
            timeSinceLevelLoad += deltaTime;
            realtimeSinceStartup += step;
        }

        internal static void Reset()
        {
            scale = 1f;
            deltaTime = unscaledDeltaTime = time = realtimeSinceStartup = timeSinceLevelLoad = 0;
            frameCount = 0;
        }
    }

    public static class Input
    {
        internal static HashSet<string> pending = new HashSet<string>();
        internal static HashSet<string> down = new HashSet<string>();
        internal static int touches;

        public static int touchCount { get { return touches; } }

        // True during the one frame after the host pressed the button.
        public static bool GetButtonDown(string buttonName) { return down.Contains(buttonName); }

        internal static void BeginFrame()
        {
            down = pending;
            pending = new HashSet<string>();
        }
    }

    public enum RuntimePlatform { Android }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public enum TextAnchor { LowerCenter }

    public static class Application
    {
        // The player the game is built for.
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

        public static int targetFrameRate { get; set; } = -1;

        // Read from this machine's network interfaces: any interface other than loopback that is up.
        // STANDIN_INTERNET=none or =lan sets the device's answer instead.
        public static NetworkReachability internetReachability
        {
            get
            {
                string setting = Environment.GetEnvironmentVariable("STANDIN_INTERNET");
                if (setting == "none") return NetworkReachability.NotReachable;
                if (setting == "lan") return NetworkReachability.ReachableViaLocalAreaNetwork;
                bool up = NetworkInterface.GetAllNetworkInterfaces().Any(n =>
                    n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
                // Any non-loopback interface that is up counts as local area network. This stub
                // never reports a carrier data network, which Unity can.
                return up ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
            }
        }

        /// <summary>
        /// Only logs and sets EngineHost.QuitRequested, whereas Unity's Quit closes the player.
        /// </summary>
        public static void Quit()
        {
            Debug.Log("Application.Quit");
            EngineHost.QuitRequested = true;
        }
    }

    // The device's screen: a phone of 1080 x 1920 pixels at 420 dpi unless the host sets another.
    public static class Screen
    {
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
        public static float dpi { get; set; } = 420;
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; } = 1;
    }

    public static class Resources
    {
        /// <summary>
        /// Frees nothing; the operation only finishes at the end of the frame. Unity unloads assets
        /// that nothing references.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets()
        {
            var op = new AsyncOperation();
            EngineHost.FinishAtEndOfFrame(op);
            return op;
        }
    }

    public static class Debug
    {
        // The host runs the release player, as the store build is.
        public static bool isDebugBuild { get { return false; } }

        public static void Log(object message) { Console.WriteLine(message); }

        internal static void LogException(Exception e) { Console.WriteLine("Exception: " + e); }
    }

    // Kept in memory and written to the host's file by Save (and when the game is left).
    public static class PlayerPrefs
    {
        static string file;
        static Dictionary<string, object> values = new Dictionary<string, object>();

        public static string FilePath
        {
            get { return file; }
            set
            {
                file = value;
                values = new Dictionary<string, object>();
                if (file == null || !File.Exists(file)) return;
                foreach (var entry in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file)))
                    values[entry.Key] = entry.Value.ValueKind == JsonValueKind.String ? entry.Value.GetString()
                        : entry.Value.TryGetInt32(out int i) && !entry.Value.GetRawText().Contains('.') ? i : (object)entry.Value.GetSingle();
            }
        }

        public static IEnumerable<KeyValuePair<string, object>> Entries { get { return values.OrderBy(e => e.Key, StringComparer.Ordinal); } }

        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0f)
        {
            if (!values.TryGetValue(key, out object v)) return defaultValue;
            return v is float f ? f : v is int i ? i : defaultValue;
        }
        public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }

        /// <summary>
        /// Writes nothing while FilePath is null, whereas Unity always saves to the platform's own
        /// store.
        /// </summary>
        public static void Save()
        {
            if (file != null) File.WriteAllText(file, JsonSerializer.Serialize(values, new JsonSerializerOptions { WriteIndented = true }));
        }
    }
}
