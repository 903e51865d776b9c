// Plain stand-in for the Unity engine: Time, Input, Random, Application, Screen, Debug, Resources,
// PlayerPrefs and AsyncOperation, as far as the game's scripts call them.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get { return Engine.FrameTime * timeScale; } }
        public static float timeScale { get; set; } = 1f;
    }

    public enum KeyCode { Space, Escape, E, W, LeftArrow, RightArrow, Mouse0, Mouse1 }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
    }

    public static class Random
    {
        internal static System.Random source = new System.Random();

        public static int Range(int min, int max) { return max <= min ? min : source.Next(min, max); }
    }

    public enum RuntimePlatform { LinuxPlayer, Android }

    public static class Application
    {
        /// <summary>
        /// This stub always gives LinuxPlayer, whereas Unity reports the platform the player
        /// actually runs on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

        /// <summary>Host side: the example and the tests point it at their save folder.</summary>
        public static string persistentDataPath { get; set; } =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "runner-game");

        /// <summary>Loads the scene at the end of the frame.</summary>
        public static void LoadLevel(string name) { Engine.levelToLoad = name; }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720 here, whereas Unity gives the current size of the screen or window.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }

        public static void LogError(object message)
        {
            Engine.errors.Add(message?.ToString());
            Console.WriteLine("Error: " + message);
        }
    }

    public static class LayerMask
    {
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Ground" };

        public static int NameToLayer(string layerName)
        {
            int i = Array.IndexOf(names, layerName);
            return string.IsNullOrEmpty(layerName) ? -1 : i;
        }
    }

    /// <summary>The art is missing: every asset is a blank placeholder named after the path's last part.</summary>
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static Object Load(string path, Type systemTypeInstance)
        {
            string key = systemTypeInstance.Name + ":" + path;
            if (loaded.TryGetValue(key, out Object found)) return found;
            string name = path.Substring(path.LastIndexOf('/') + 1);
            Object asset;
            if (systemTypeInstance == typeof(AudioClip)) asset = new AudioClip { name = name };
            else asset = new GameObject(name, true);
            loaded[key] = asset;
            return asset;
        }

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> strings = new Dictionary<string, string>();

        public static string GetString(string key, string defaultValue = "") { return strings.TryGetValue(key, out string v) ? v : defaultValue; }
        public static void SetString(string key, string value) { strings[key] = value; }
        /// <summary>
        /// An empty body: the values live only in this dictionary for the life of the process,
        /// whereas Unity writes PlayerPrefs to persistent storage.
        /// </summary>
        public static void Save() { }
        internal static void Clear() { strings.Clear(); }
    }

    public class AsyncOperation
    {
        internal string sceneName;
        internal int percent;

        public bool allowSceneActivation { get; set; } = true;
        public float progress { get { return percent / 100f; } }
        public bool isDone { get { return percent >= 100; } }
    }
}
