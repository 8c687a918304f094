// Stand-in for Unity's runtime services (the Unity engine is not available here): Time, Debug
// (to the console), Application, Screen, QualitySettings, SystemInfo and PlayerPrefs (kept in a
// file under Application.persistentDataPath).
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; private set; }
        public static float fixedTime { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }

        internal static void Advance(float dt)
        {
            frameCount++;
            deltaTime = dt * timeScale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            deltaTime = time = fixedTime = 0;
            timeScale = 1f;
        }
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        public static void Log(object message) { Write(LogType.Log, message); }
        public static void Log(object message, Object context) { Write(LogType.Log, message); }
        public static void LogFormat(string format, params object[] args) { Write(LogType.Log, string.Format(format, args)); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogWarning(object message, Object context) { Write(LogType.Warning, message); }
        public static void LogWarningFormat(string format, params object[] args) { Write(LogType.Warning, string.Format(format, args)); }
        public static void LogError(object message) { Write(LogType.Error, message); }
        public static void LogError(object message, Object context) { Write(LogType.Error, message); }
        public static void LogException(Exception exception) { Write(LogType.Exception, exception); }
        public static void Assert(bool condition) { if (!condition) Write(LogType.Assert, "Assertion failed"); }
        public static void Assert(bool condition, object message) { if (!condition) Write(LogType.Assert, message); }

        static void Write(LogType type, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            string line = type == LogType.Log ? text : type + ": " + text;
            lock (typeof(Debug))
                Console.WriteLine(line);
            Application.Report(text, message is Exception e ? e.StackTrace : "", type);
        }
    }

    public enum SystemLanguage { ChineseSimplified, ChineseTraditional, Chinese, English, Unknown }

    public enum RuntimePlatform { WindowsEditor, OSXEditor, LinuxPlayer, Android, IPhonePlayer }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        /// <summary>Unity's log event; the tests read what the game logs through it.</summary>
        public static event LogCallback logMessageReceived;

        internal static void Report(string condition, string stackTrace, LogType type)
        {
            logMessageReceived?.Invoke(condition, stackTrace, type);
        }

        /// <summary>A folder the environment variable UNITY_PERSISTENT_DATA_PATH can point elsewhere.</summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path)) path = Path.Combine(AppContext.BaseDirectory, "PersistentData");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }
        public static int targetFrameRate { get; set; } = -1;
        /// <summary>
        /// Fixed values in this stub, where Unity reports the build's version, the platform that is
        /// actually running and the device's current network state.
        /// </summary>
        public static string version { get { return "1.0"; } }
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

        /// <summary>From the machine's culture (LANG): Chinese cultures read as ChineseSimplified.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                var culture = System.Globalization.CultureInfo.CurrentUICulture;
                // Any culture other than Chinese reads as English here, where Unity returns the
                // matching language and tells simplified from traditional Chinese.
                return culture.TwoLetterISOLanguageName == "zh" ? SystemLanguage.ChineseSimplified : SystemLanguage.English;
            }
        }

        /// <summary>
        /// Only logs the address, where Unity opens it with the system's default application.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }

        /// <summary>
        /// Unity shuts the player down; here the call only hands OnApplicationQuit to
        /// EngineLoop.SendToAll.
        /// </summary>
        public static void Quit() { EngineLoop.SendToAll("OnApplicationQuit"); }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        /// <summary>
        /// Settable in this stub, while Unity's Screen.width and height are read-only and give the
        /// real window size.
        /// </summary>
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; } = 1;
    }

    public static class SystemInfo
    {
        /// <summary>Stable per machine: a hash of the machine name and the user.</summary>
        public static string deviceUniqueIdentifier
        {
            get
            {
                byte[] hash = SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
                return Convert.ToHexString(hash).ToLowerInvariant();
            }
        }

    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> sValues;
        static string sFile;

        static Dictionary<string, string> Values
        {
            get
            {
                string file = Path.Combine(Application.persistentDataPath, "playerprefs.txt");
                if (sValues == null || sFile != file)
                {
                    sFile = file;
                    sValues = new Dictionary<string, string>();
                    if (File.Exists(file))
                        foreach (var line in File.ReadAllLines(file))
                        {
                            int tab = line.IndexOf('\t');
                            if (tab > 0) sValues[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
                        }
                }
                return sValues;
            }
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }

        static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    char c = s[++i];
                    sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c);
                }
                else sb.Append(s[i]);
            }
            return sb.ToString();
        }

        static void Set(string key, string value)
        {
            Values[key] = value;
            // Each write goes to the file at once, whereas Unity keeps changes in memory until
            // Save is called or the application quits.
            Save();
        }

        public static void Save()
        {
            var lines = new List<string>();
            foreach (var pair in Values) lines.Add(Escape(pair.Key) + "\t" + Escape(pair.Value));
            File.WriteAllLines(sFile, lines);
        }

        public static void SetInt(string key, int value) { Set(key, "i" + value); }
        public static void SetString(string key, string value) { Set(key, "s" + value); }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue)
        {
            return Values.TryGetValue(key, out var v) && v[0] == 'i' ? int.Parse(v.Substring(1)) : defaultValue;
        }

        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue)
        {
            return Values.TryGetValue(key, out var v) && v[0] == 's' ? v.Substring(1) : defaultValue;
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }
    }
}
