// Stand-in for the Unity engine: Time, Input, Screen, Application, PlayerPrefs, Resources, Random, Debug, enums, attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.keys.Contains(key);
        /// <summary>
        /// Always the screen centre and GetMouseButtonDown always false, unlike Unity, which
        /// reports the real pointer.
        /// </summary>
        public static Vector3 mousePosition => new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
        public static bool GetMouseButtonDown(int button) => false;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 720 by 1280 whatever the display, unlike Unity.
        /// </summary>
        public static int width => 720;
        public static int height => 1280;
        public static int sleepTimeout;
    }
    public static class QualitySettings { public static int vSyncCount = 1; }
    public static class SleepTimeout { public const int NeverSleep = -1; }

    /// <summary>
    /// The same fixed value on every machine, unlike Unity's per-device identifier.
    /// </summary>
    public static class SystemInfo { public static string deviceUniqueIdentifier => "5f3c9a1e7b2d4c8e9a0b6d1f2e3c4a5b"; }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";
        public static int targetFrameRate = -1;
        // The device's language: the machine's UI culture (LANG), Unknown when it has no name here.
        public static SystemLanguage systemLanguage =>
            Enum.TryParse(CultureInfo.GetCultureInfo(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName).EnglishName, out SystemLanguage l) ? l : SystemLanguage.Unknown;
        public static void LoadLevel(string name) => Engine.loadNext = name;
        /// <summary>
        /// This and Quit only log, where Unity opens the URL or quits.
        /// </summary>
        public static void OpenURL(string url) => Engine.Log("OpenURL: " + url);
        public static void Quit() => Engine.Log("Application.Quit");
    }

    public static class Debug
    {
        /// <summary>
        /// A null message throws here, while Unity logs it as Null.
        /// </summary>
        public static void Log(object message) => Engine.Log(message.ToString());
    }

    public static class Random
    {
        static readonly System.Random rng = new System.Random();
        public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
        public static float Range(float min, float max) => min + (max - min) * ((float)rng.Next(0, 1 << 24) / ((1 << 24) - 1));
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

        public static int GetInt(string key) => D().ints.TryGetValue(key, out var v) ? v : 0;
        public static string GetString(string key) => D().strings.TryGetValue(key, out var v) ? v : "";
        public static void SetInt(string key, int value) => Set(D().ints, key, value);
        public static void SetString(string key, string value) => Set(D().strings, key, value);
        public static bool HasKey(string key) => D().ints.ContainsKey(key) || d.strings.ContainsKey(key);
        public static void DeleteKey(string key) { D().ints.Remove(key); d.strings.Remove(key); dirty = true; }
        public static void DeleteAll() { D(); d = new Data(); dirty = true; }
    }

    public static class Resources
    {
        /// <summary>
        /// Reads only a .csv file beside the program and gives null for any T but TextAsset; a
        /// missing file throws, where Unity returns null.
        /// </summary>
        public static T Load<T>(string path) where T : Object =>
            new TextAsset { name = path, text = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".csv")) } as T;
    }

    public static class GUI
    {
        /// <summary>
        /// Draws nothing, and Button never reports a click, unlike Unity.
        /// </summary>
        public static void Label(Rect position, string text) { }
        public static bool Button(Rect position, string text) => false;
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
    public enum KeyCode { Escape = 27 }
    public enum SystemLanguage { Chinese = 6, English = 10, German = 15, Indonesian = 20, Japanese = 22, Korean = 23, Portuguese = 28, Russian = 30, Thai = 36, Vietnamese = 39, Unknown = 42 }

    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
}
