// Stand-in for the Unity engine, not the engine: time, input, saved preferences and scene loading.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>Length of the current frame in scaled time.</summary>
        public static float deltaTime;
        public static float timeScale = 1f;
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

        /// <summary>True in the one frame after the key is pressed (Host.PressKey).</summary>
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    /// <summary>Values live in memory; with a file (Open) they are read from it and written on Save.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;

        /// <summary>Not an engine name: the host's start. Forgets all values, then reads the file if it exists; null keeps them in memory only.</summary>
        public static void Open(string path)
        {
            values.Clear();
            file = path;
            if (path == null || !File.Exists(path)) return;
            foreach (var line in File.ReadAllLines(path))
            {
                var p = line.Split('\t', 3);
                values[p[0]] = p[1] == "int" ? int.Parse(p[2]) : p[2];
            }
        }

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static string GetString(string key) => values.TryGetValue(key, out var v) && v is string s ? s : "";
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;

        public static void Save()
        {
            if (file == null) return;
            File.WriteAllLines(file, values.Select(kv => kv.Key + "\t" + (kv.Value is int ? "int" : "string") + "\t" + kv.Value));
        }
    }

    public static class Application
    {
        /// <summary>Not an engine name: the scenes in build order, and the host's code that builds one by name.</summary>
        public static string[] sceneNames = new string[0];
        public static Action<string> buildScene;

        public static int loadedLevel { get; private set; } = -1;
        public static string loadedLevelName { get; private set; } = "";

        public static void LoadLevel(int index) => LoadLevel(sceneNames[index]);

        /// <summary>Clears the scene, has the host build the named one, then wakes its active objects.</summary>
        public static void LoadLevel(string name)
        {
            int index = Array.IndexOf(sceneNames, name);
            if (index < 0) throw new ArgumentException("no scene named " + name);
            foreach (var g in GameObject.scene.ToList()) g.Remove();
            loadedLevel = index;
            loadedLevelName = name;
            buildScene(name);
            Host.Wake();
        }

        public static void OpenURL(string url) => Console.WriteLine("open URL: " + url);
    }
}
