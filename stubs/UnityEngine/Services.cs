// Stand-in of the Unity engine, not the engine: time, resources, saved preferences, the log, scene
// loading, and the Android device's stand-in.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
    public static class Time {
        public static float deltaTime => 0.02f;
        public static float timeScale = 1;
    }

    public class WaitForSeconds {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Resources {
        /// <summary>The file path + ".txt" under the Resources folder beside the program, or null.</summary>
        public static Object Load(string path) {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            return File.Exists(file) ? new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) } : null;
        }
    }

    /// <summary>Kept in memory.</summary>
    public static class PlayerPrefs {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) { return ints.TryGetValue(key, out int v) ? v : 0; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void Save() { }
    }

    public static class Debug {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Application {
        /// <summary>The current scene ends at the end of the frame, and the host builds the new one.</summary>
        public static void LoadLevel(string name) { Host.loading = name; }
    }

    /// <summary>
    /// The Android device's stand-in: each object keeps the calls made on it, a static string stands for
    /// its own name, and a static object is one object for each class and name.
    /// </summary>
    public class AndroidJavaObject {
        static readonly Dictionary<string, AndroidJavaObject> statics = new Dictionary<string, AndroidJavaObject>();
        public readonly string className;
        public readonly List<(string method, object[] args)> calls = new List<(string, object[])>();

        public AndroidJavaObject(string className) { this.className = className; }
        public void Call(string method, params object[] args) { calls.Add((method, args)); }

        /// <summary>A call that returns an object returns this one, as the Intent setters do.</summary>
        public T Call<T>(string method, params object[] args) { Call(method, args); return this is T t ? t : default; }

        public T GetStatic<T>(string field) {
            string key = className + "." + field;
            if (typeof(T) == typeof(string)) return (T)(object)key;
            if (!statics.ContainsKey(key)) statics[key] = new AndroidJavaObject(key);
            return (T)(object)statics[key];
        }
    }

    public class AndroidJavaClass : AndroidJavaObject {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
