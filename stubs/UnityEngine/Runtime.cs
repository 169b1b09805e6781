// Stand-in for Unity's Time, Debug, Application, PlayerPrefs, Caching and ScriptableObject (Unity
// engine). Time advances by a fixed step per frame; Debug writes to standard output; PlayerPrefs keeps
// values in memory, or in a file of the folder the start sets.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public static partial class Time
    {
        /// <summary>
        /// Every frame lasts exactly this step here, whatever wall-clock time passes. In Unity,
        /// deltaTime and unscaledDeltaTime follow the real frame time. After 30 frames at timeScale
        /// 1, time and unscaledTime are both about 1 here.
        /// </summary>
        public const float Step = 1f / 30f;
        public static float timeScale { get; set; } = 1f;
        public static float deltaTime { get; private set; } = Step;
        public static float unscaledDeltaTime { get { return Step; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        /// <summary>
        /// This counts stepped frames, not real seconds. A slow frame therefore adds no more than
        /// Step, unlike Unity's wall clock.
        /// </summary>
        public static float realtimeSinceStartup { get { return unscaledTime; } }
        public static int frameCount { get; private set; }
        internal static void Advance()
        {
            frameCount++;
            deltaTime = (captureDeltaTime > 0f ? captureDeltaTime : Step) * timeScale;
            time += deltaTime;
            unscaledTime += Step;
        }
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static partial class Debug
    {
        /// <summary>Every line the program logged, in order (the start prints them).</summary>
        public static readonly List<string> Lines = new List<string>();
        /// <summary>
        /// Always true here, where Unity answers false in release players.
        /// </summary>
        public static bool isDebugBuild { get { return true; } }

        static void Write(LogType type, object message)
        {
            var text = (type == LogType.Log ? "" : type + ": ") + (message ?? "Null");
            lock (Lines) Lines.Add(text);
            System.Console.WriteLine(text);
        }
        public static void Log(object message) { Write(LogType.Log, message); }
        public static void Log(object message, Object context) { Write(LogType.Log, message); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogWarning(object message, Object context) { Write(LogType.Warning, message); }
        public static void LogError(object message) { Write(LogType.Error, message); }
        public static void LogError(object message, Object context) { Write(LogType.Error, message); }
        public static void LogException(Exception exception) { Write(LogType.Exception, exception); }
        public static void print(object message) { Log(message); }
        public static void Print(object message) { Log(message); }
        public static void LogException(Exception exception, Object context) { Write(LogType.Exception, exception); }
        public static void LogFormat(string format, params object[] args) { Write(LogType.Log, string.Format(format, args)); }
        public static void LogFormat(Object context, string format, params object[] args) { LogFormat(format, args); }
        public static void LogWarningFormat(string format, params object[] args) { Write(LogType.Warning, string.Format(format, args)); }
        public static void LogWarningFormat(Object context, string format, params object[] args) { LogWarningFormat(format, args); }
        public static void LogErrorFormat(string format, params object[] args) { Write(LogType.Error, string.Format(format, args)); }
        public static void LogErrorFormat(Object context, string format, params object[] args) { LogErrorFormat(format, args); }
        public static void Assert(bool condition) { if (!condition) Write(LogType.Assert, "Assertion failed"); }
        public static void Assert(bool condition, object message) { if (!condition) Write(LogType.Assert, message); }
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
        public static void Break() { }
    }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17 }
    public enum SystemLanguage { English = 10, Russian = 30, Unknown = 42 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static partial class Application
    {
        public static readonly string Root = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "survival-standin");
        /// <summary>
        /// These are fixed answers. The program always sees a focused, playing Android player with
        /// English as the system language and version 1.0, whatever machine runs it, while Unity
        /// reports the real ones.
        /// </summary>
        public static bool isPlaying { get { return true; } }
        public static bool isEditor { get { return false; } }
        public static bool isMobilePlatform { get { return true; } }
        public static bool isFocused { get { return true; } }
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
        /// <summary>Offline, as a device without a connection, unless a test sets it.</summary>
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.NotReachable;
        public static string version { get { return "1.0"; } }
        public static string identifier { get { return "com.survival.game"; } }
        /// <summary>
        /// All three paths are folders under the system temp directory, created on each read. Unity
        /// gives locations that belong to the application.
        /// </summary>
        public static string persistentDataPath { get { return Folder("persistent"); } }
        public static string streamingAssetsPath { get { return Folder("streaming"); } }
        public static string dataPath { get { return Folder("data"); } }
        static string Folder(string name)
        {
            var path = System.IO.Path.Combine(Root, name);
            System.IO.Directory.CreateDirectory(path);
            return path;
        }
        /// <summary>No scene streams here: a level is loaded through SceneManager, which the start follows.</summary>
        public static bool CanStreamedLevelBeLoaded(string levelName) { return false; }
        public static void LoadLevel(string name) { UnityEngine.SceneManagement.SceneManager.LoadScene(name); }
        public static AsyncOperation LoadLevelAsync(string name) { return UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(name); }
        /// <summary>
        /// The URL is only logged. Unity opens it in the system's browser or handler.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
    }

    public static partial class PlayerPrefs
    {
        static readonly Dictionary<string, object> Values = new Dictionary<string, object>();
        static string _folder;

        /// <summary>
        /// The folder the values are kept in (PlayerPrefs.json), read as it is set and written by Save; null
        /// keeps them in memory only.
        /// </summary>
        public static string Folder
        {
            get { return _folder; }
            set
            {
                _folder = value;
                if (value == null || !System.IO.File.Exists(File)) return;
                Values.Clear();
                var kept = System.Text.Json.JsonSerializer.Deserialize<Kept>(System.IO.File.ReadAllText(File));
                foreach (var pair in kept.Ints) Values[pair.Key] = pair.Value;
                foreach (var pair in kept.Floats) Values[pair.Key] = pair.Value;
                foreach (var pair in kept.Strings) Values[pair.Key] = pair.Value;
            }
        }

        static string File { get { return System.IO.Path.Combine(_folder, "PlayerPrefs.json"); } }

        class Kept
        {
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> Floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { Values.Remove(key); }
        public static void DeleteAll() { Values.Clear(); }
        /// <summary>
        /// Values reach disk only through this call and only when Folder is set. Unity also writes
        /// PlayerPrefs by itself when the application quits.
        /// </summary>
        public static void Save()
        {
            if (_folder == null) return;
            var kept = new Kept();
            foreach (var pair in Values)
                if (pair.Value is int i) kept.Ints[pair.Key] = i;
                else if (pair.Value is float f) kept.Floats[pair.Key] = f;
                else kept.Strings[pair.Key] = (string)pair.Value;
            System.IO.Directory.CreateDirectory(_folder);
            System.IO.File.WriteAllText(File, System.Text.Json.JsonSerializer.Serialize(kept));
        }
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void SetFloat(string key, float value) { Values[key] = value; }
        public static void SetString(string key, string value) { Values[key] = value ?? ""; }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { return Values.TryGetValue(key, out var v) && v is float f ? f : defaultValue; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out var v) && v is string s ? s : defaultValue; }
    }

    public static partial class Caching
    {
        /// <summary>
        /// Nothing is cleared here. The call only answers true.
        /// </summary>
        public static bool ClearCache() { return true; }
    }

    public partial class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.name = type.Name;
            EngineLoop.Send(so, "Awake");
            EngineLoop.Send(so, "OnEnable");
            return so;
        }
    }
}
