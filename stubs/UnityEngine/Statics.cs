// Stand-in for the Unity engine: Time, Input, Screen, Application, PlayerPrefs, Resources, Random, Debug, enums, attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float fixedDeltaTime { get; internal set; } = 0.02f;
        public static float realtimeSinceStartup { get; internal set; }
        public static float time => (float)Engine.now;
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.keys.Contains(key);
        public static bool GetKey(KeyCode key) => Engine.keys.Contains(key);
        public static Vector3 mousePosition => new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
        public static bool GetMouseButtonDown(int button) => false;
    }

    public static class Screen
    {
        public static int width => 720;
        public static int height => 1280;
        public static int sleepTimeout;
    }
    public static class QualitySettings { public static int vSyncCount = 1; }
    public static class SleepTimeout { public const int NeverSleep = -1, SystemSetting = -2; }

    public static class SystemInfo { public static string deviceUniqueIdentifier => "5f3c9a1e7b2d4c8e9a0b6d1f2e3c4a5b"; }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";
        public static int targetFrameRate = -1;
        public static SystemLanguage systemLanguage => SystemLanguage.English;
        public static void LoadLevel(string name) => Engine.loadNext = name;
        public static void OpenURL(string url) => Engine.Log("OpenURL: " + url);
        public static void Quit() => Engine.Log("Application.Quit");
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Log(message?.ToString() ?? "Null");
        public static void LogWarning(object message) => Engine.Log("Warning: " + message);
        public static void LogError(object message) => Engine.Log("Error: " + message);
    }

    public static class Random
    {
        static readonly System.Random rng = new System.Random();
        public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
        public static float Range(float min, float max) => min + (max - min) * value;
        public static float value => (float)rng.Next(0, 1 << 24) / ((1 << 24) - 1);
    }

    public static class PlayerPrefs
    {
        class Data { public Dictionary<string, int> ints = new(); public Dictionary<string, string> strings = new(); }
        static Data d;
        static string path;
        static bool dirty;
        static readonly JsonSerializerOptions opts = new JsonSerializerOptions { IncludeFields = true };
        static PlayerPrefs() => AppDomain.CurrentDomain.ProcessExit += (s, e) => Flush();

        static Data D()
        {
            if (d != null && path == Engine.PrefsPath) return d;
            Flush();
            path = Engine.PrefsPath;
            d = File.Exists(path) ? JsonSerializer.Deserialize<Data>(File.ReadAllText(path), opts) : new Data();
            return d;
        }
        internal static void Flush()
        {
            if (!dirty) return;
            dirty = false;
            File.WriteAllText(path, JsonSerializer.Serialize(d, opts));
        }
        internal static void Reload() { Flush(); d = null; }
        static void Set<T>(Dictionary<string, T> dict, string key, T v) { DeleteKey(key); dict[key] = v; dirty = true; }

        public static int GetInt(string key, int defaultValue = 0) => D().ints.TryGetValue(key, out var v) ? v : defaultValue;
        public static string GetString(string key, string defaultValue = "") => D().strings.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetInt(string key, int value) => Set(D().ints, key, value);
        public static void SetString(string key, string value) => Set(D().strings, key, value);
        public static bool HasKey(string key) => D().ints.ContainsKey(key) || d.strings.ContainsKey(key);
        public static void DeleteKey(string key) { D().ints.Remove(key); d.strings.Remove(key); dirty = true; }
        public static void DeleteAll() { D(); d = new Data(); dirty = true; }
        public static void Save() { D(); Flush(); }
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            var f = new[] { ".csv", ".txt", ".json", ".bytes" }.Select(e => Path.Combine(AppContext.BaseDirectory, "Resources", path + e)).FirstOrDefault(File.Exists);
            return f == null || typeof(T) != typeof(TextAsset) ? null : new TextAsset { name = path, text = File.ReadAllText(f) } as T;
        }
    }

    public static class GUI
    {
        public static void Label(Rect position, string text) { }
        public static bool Button(Rect position, string text) => false;
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
    public enum KeyCode { None = 0, Escape = 27 }
    public enum SystemLanguage { English = 10 }

    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
}
