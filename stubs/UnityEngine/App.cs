// Stand-in for the Unity engine's Application, PlayerPrefs, SystemInfo, Screen and Debug (not the real engine).
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum SystemLanguage { Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown, Hungarian = Hugarian }
    public enum LogType { Error, Assert, Warning, Log, Exception }
    public enum StackTraceLogType { None, ScriptOnly, Full }

    public static class Application
    {
        static readonly Dictionary<LogType, StackTraceLogType> stackTraceTypes = new Dictionary<LogType, StackTraceLogType>();
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        public static event Action quitting;
        public static readonly List<string> OpenedUrls = new List<string>();

        public static string persistentDataPath => EngineLoop.DataFolder;
        public static string temporaryCachePath => Folder(Path.Combine(EngineLoop.DataFolder, "cache"));
        public static string streamingAssetsPath => Path.Combine(EngineLoop.ResFolder, "StreamingAssets");
        public static string dataPath => EngineLoop.ResFolder;
        public static string version { get; set; } = "1.0.0";
        public static string identifier { get; set; } = "com.game.puzzle";
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
        public static bool isEditor => false;
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        static string Folder(string path) { Directory.CreateDirectory(path); return path; }

        public static void OpenURL(string url) { OpenedUrls.Add(url); Debug.Log("OpenURL " + url); }
        public static void Quit() { EngineLoop.QuitRequested = true; EngineLoop.SendApplicationQuit(); }
        public static StackTraceLogType GetStackTraceLogType(LogType logType) => stackTraceTypes.TryGetValue(logType, out var t) ? t : StackTraceLogType.ScriptOnly;
        public static void SetStackTraceLogType(LogType logType, StackTraceLogType stackTraceType) => stackTraceTypes[logType] = stackTraceType;

        internal static void RaiseQuitting() => quitting?.Invoke();
        internal static void RaiseLog(string condition, string stackTrace, LogType type) => logMessageReceived?.Invoke(condition, stackTrace, type);
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, JToken> values;
        static string loadedFrom;
        static string FilePath => Path.Combine(EngineLoop.DataFolder, "playerprefs.json");

        static Dictionary<string, JToken> Values
        {
            get
            {
                if (values == null || loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    values = File.Exists(loadedFrom) ? JsonConvert.DeserializeObject<Dictionary<string, JToken>>(File.ReadAllText(loadedFrom)) ?? new Dictionary<string, JToken>() : new Dictionary<string, JToken>();
                }
                return values;
            }
        }

        public static void SetInt(string key, int value) => Values[key] = value;
        public static void SetFloat(string key, float value) => Values[key] = value;
        public static void SetString(string key, string value) => Values[key] = value;
        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) && v.Type == JTokenType.Integer ? (int)v : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => Values.TryGetValue(key, out var v) && (v.Type == JTokenType.Float || v.Type == JTokenType.Integer) ? (float)v : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out var v) && v.Type == JTokenType.String ? (string)v : defaultValue;
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteKey(string key) => Values.Remove(key);
        public static void Save() => File.WriteAllText(FilePath, JsonConvert.SerializeObject(Values, Formatting.Indented));
    }

    public static class SystemInfo
    {
        static string deviceId, deviceIdFolder;
        public static string deviceUniqueIdentifier
        {
            get
            {
                if (deviceId == null || deviceIdFolder != EngineLoop.DataFolder)
                {
                    deviceIdFolder = EngineLoop.DataFolder;
                    var file = Path.Combine(deviceIdFolder, "device_id.txt");
                    if (File.Exists(file)) deviceId = File.ReadAllText(file).Trim();
                    else File.WriteAllText(file, deviceId = Guid.NewGuid().ToString("N"));
                }
                return deviceId;
            }
        }
        public static string deviceModel => "Standin Phone";
        public static string operatingSystem => "Android OS 13 / API-33";
    }

    public static class Screen
    {
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
        public static Rect safeArea => new Rect(0, 0, width, height);
    }

    public interface ILogger
    {
        bool logEnabled { get; set; }
        LogType filterLogType { get; set; }
        void Log(LogType logType, object message);
        void LogException(Exception exception);
        void LogFormat(LogType logType, string format, params object[] args);
    }

    public class Logger : ILogger
    {
        public bool logEnabled { get; set; } = true;
        public LogType filterLogType { get; set; } = LogType.Log;
        bool Allowed(LogType t) => logEnabled && (t == LogType.Exception || t <= filterLogType);
        public void Log(LogType logType, object message) { if (Allowed(logType)) Debug.Write(logType, message?.ToString() ?? "Null"); }
        public void LogException(Exception exception) { if (Allowed(LogType.Exception)) Debug.Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace); }
        public void LogFormat(LogType logType, string format, params object[] args) => Log(logType, string.Format(format, args));
    }

    public static class Debug
    {
        static readonly object gate = new object();
        public static ILogger unityLogger { get; } = new Logger();

        internal static void Write(LogType type, string message, string stackTrace = "")
        {
            lock (gate) Console.Error.WriteLine("[" + type + "] " + message.Replace("\r", "").Replace("\n", "\\n"));
            Application.RaiseLog(message, stackTrace ?? "", type);
        }

        public static void Log(object message) => unityLogger.Log(LogType.Log, message);
        public static void LogWarning(object message) => unityLogger.Log(LogType.Warning, message);
        public static void LogError(object message) => unityLogger.Log(LogType.Error, message);
        public static void LogException(Exception exception) => unityLogger.LogException(exception);
        public static void LogFormat(string format, params object[] args) => unityLogger.LogFormat(LogType.Log, format, args);
    }
}
