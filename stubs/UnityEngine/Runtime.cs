// Stand-in for Unity's runtime services: Time, Input, Screen, Cursor, Debug, Application, PlayerPrefs, Resources and SceneManager.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now;

        public static float timeScale = 1f;

        internal static int frameCount;

        public static float deltaTime { get { return Engine.FrameTime * timeScale; } }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static Vector3 mousePosition { get { return Engine.mousePosition; } }

        public static bool GetKey(KeyCode key) { return Engine.keys.Contains(key); }
    }

    public enum ScreenOrientation { Portrait, LandscapeLeft, LandscapeRight, Landscape = LandscapeLeft }

    public static class Screen
    {
        public static int width = 1920;
        public static int height = 1280;
        public static bool fullScreen = true;
        public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public class Logger
    {
        public bool logEnabled = true;
    }

    public static class Debug
    {
        public static readonly Logger unityLogger = new Logger();

        public static void Log(object message)
        {
            if (unityLogger.logEnabled) Engine.Log(message == null ? "Null" : message.ToString());
        }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static bool isPlaying { get { return true; } }

        public static string identifier { get { return "com.worksite.kids"; } }

        /// <summary>NotReachable when UNITY_OFFLINE=1.</summary>
        public static NetworkReachability internetReachability
        {
            get
            {
                return Environment.GetEnvironmentVariable("UNITY_OFFLINE") == "1"
                    ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
            }
        }

        public static void Quit()
        {
            Engine.Log("quit");
            Engine.QuitRequested = true;
        }

        /// <summary>
        /// Only logs the address, whereas Unity asks the system to open it.
        /// </summary>
        public static void OpenURL(string url) { Engine.Log("url: " + url); }
    }

    /// <summary>Kept in one file (UNITY_PREFS, else a file in the user's data folder), written at each change.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;

        static string FilePath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("UNITY_PREFS");
                return string.IsNullOrEmpty(path)
                    ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "worksite-prefs.txt")
                    : path;
            }
        }

        static Dictionary<string, string> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, string>();
                if (File.Exists(FilePath))
                    foreach (string line in File.ReadAllLines(FilePath))
                    {
                        int tab = line.IndexOf('\t');
                        if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
                    }
                return values;
            }
        }

        static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> kv in Values) lines.Add(kv.Key + "\t" + kv.Value);
            File.WriteAllLines(FilePath, lines);
        }

        /// <summary>Forgets what was read, so the file is read again (a new launch).</summary>
        public static void Reload() { values = null; }

        public static int GetInt(string key, int defaultValue = 0)
        {
            // A value stored with SetString that parses as a whole number comes back here, whereas
            // Unity keeps each key's type and returns the default for a string.
            return Values.TryGetValue(key, out string v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : defaultValue;
        }

        public static void SetInt(string key, int value) { SetString(key, value.ToString(CultureInfo.InvariantCulture)); }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out string v) ? v : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            // Line breaks become spaces so each entry stays on one line of the file; Unity stores
            // the string unchanged.
            Values[key] = value.Replace('\n', ' ');
            Save();
        }
    }

    public static class Resources
    {
        /// <summary>Art is not shipped: a blank sprite with the path as its name.</summary>
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) != typeof(Sprite)) return null;
            return new Sprite(null, path) as T;
        }
    }

    public class AndroidJavaObject : IDisposable
    {
        /// <summary>The Android activity is not here: a call is printed.</summary>
        public void Call(string methodName, params object[] args) { Engine.Log("android: " + methodName); }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }

        /// <summary>
        /// Ignores the field name and gives a new empty object, unlike Unity, which reads the Java
        /// static field.
        /// </summary>
        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject, new() { return new T(); }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static int current;

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex) { Engine.RequestLoad(sceneBuildIndex); }
    }
}
