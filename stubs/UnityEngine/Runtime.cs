/*
 * Engine stand-in: time, input, saved preferences, the application, the log and scene loading.
 * Not the engine: each member does the plain thing, and EngineHost (Host.cs) sets the state that
 * a device or the player loop would.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float time, deltaTime, smoothDeltaTime;
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1f;
        internal static void Reset()
        {
            time = deltaTime = smoothDeltaTime = 0;
            fixedDeltaTime = 0.02f; timeScale = 1f;
        }
    }

    public enum KeyCode { None, Backspace, Tab, Return, Escape, Space, Alpha0, Alpha1, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, UpArrow, DownArrow, RightArrow, LeftArrow, LeftShift, RightShift }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        public static Vector3 acceleration;
        public static Vector3 mousePosition;
        internal static bool mouseUp;

        internal static void Press(KeyCode k) { if (held.Add(k)) down.Add(k); }
        internal static void Release(KeyCode k) { if (held.Remove(k)) up.Add(k); }
        internal static void EndFrame() { down.Clear(); up.Clear(); mouseUp = false; }
        internal static void Reset() { held.Clear(); EndFrame(); acceleration = Vector3.zero; mousePosition = Vector3.zero; }

        static KeyCode Named(string name)
        {
            name = name.Replace(" ", "");
            if (name is "up" or "down" or "left" or "right") name += "arrow";
            // A number string such as "5" parses as that enum value (here Space), while Unity
            // reads "5" as the number key.
            return Enum.TryParse(name, true, out KeyCode k) ? k : throw new ArgumentException($"Input Key named: {name} is unknown");
        }
        public static bool GetKey(KeyCode k) => held.Contains(k);
        public static bool GetKeyDown(KeyCode k) => down.Contains(k);
        public static bool GetKeyUp(KeyCode k) => up.Contains(k);
        public static bool GetKey(string name) => GetKey(Named(name));
        public static bool GetKeyDown(string name) => GetKeyDown(Named(name));
        public static bool GetKeyUp(string name) => GetKeyUp(Named(name));
        /// <summary>
        /// Only the left button (0) has state here, and any other button always gives false.
        /// </summary>
        public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static float GetFloat(string key, float defaultValue = 0f) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteAll() => values.Clear();
        /// <summary>
        /// Values live only in memory, so Save writes nothing and every key is lost when the
        /// process ends, unlike Unity, which keeps them on the device.
        /// </summary>
        public static void Save() { }
    }

    public static class Application
    {
        /// <summary>The phone's shared storage; persistentDataPath lies four folders under it.</summary>
        public static string StorageRoot = Path.Combine(Path.GetTempPath(), "bike-storage");
        public static readonly List<string> OpenedUrls = new List<string>();
        /// <summary>Four folders under the storage root, as on the phone, whose storage has its DCIM folder.</summary>
        public static string persistentDataPath
        {
            get
            {
                var path = Path.Combine(StorageRoot, "Android", "data", "com.stuntbike", "files");
                Directory.CreateDirectory(path);
                // Makes the DCIM folder as a side effect of reading the path, which Unity's getter
                // does not do.
                Directory.CreateDirectory(Path.Combine(StorageRoot, "DCIM"));
                return path;
            }
        }
        public static void OpenURL(string url) { OpenedUrls.Add(url); Debug.Log("OpenURL " + url); }
        /// <summary>
        /// Only sets a flag and logs, while Unity ends the player.
        /// </summary>
        public static void Quit() { EngineHost.QuitRequested = true; Debug.Log("Application.Quit"); }
        internal static void Reset() => OpenedUrls.Clear();
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        static void Add(LogType type, object message)
        {
            EngineHost.Log.Add((type, message?.ToString() ?? "Null"));
        }
        public static void Log(object message) => Add(LogType.Log, message);
        public static void LogWarning(object message) => Add(LogType.Warning, message);
        public static void LogError(object message) => Add(LogType.Error, message);
        public static void LogException(Exception e) => Add(LogType.Exception, e);
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public class AsyncOperation : YieldInstruction
    {
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        public bool allowSceneActivation = true;
        internal object target;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public Scene(int buildIndex, string name) { this.buildIndex = buildIndex; this.name = name; }
        public int buildIndex { get; }
        public string name { get; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => EngineHost.ActiveScene;
        public static void LoadScene(int sceneBuildIndex) => EngineHost.RequestLoad(sceneBuildIndex, null);
        public static void LoadScene(string sceneName) => EngineHost.RequestLoad(-1, sceneName);
        public static AsyncOperation LoadSceneAsync(string sceneName) => EngineHost.RequestLoadAsync(-1, sceneName);
    }
}
