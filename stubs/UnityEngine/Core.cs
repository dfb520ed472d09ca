// Plain stand-in for the game engine's services: time, input that the host sets, the screen,
// PlayerPrefs kept in a file, scene loading through the host, and the log on standard output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        static float scale = 1f;
        // Kept in double, as the engine does, so that long plays keep their timers exact.
        internal static double now;
        public static float time => (float)now;
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float fixedDeltaTime = 0.02f;
        // 0 stops scaled time and the fixed steps; Update still runs.
        public static float timeScale { get => scale; set => scale = Math.Max(0f, value); }
    }

    public enum KeyCode { None, Space, Escape, LeftArrow, RightArrow, UpArrow, DownArrow, I, J, K, L }

    public static class Input
    {
        static readonly HashSet<object> held = new HashSet<object>(), before = new HashSet<object>();
        public static Vector3 mousePosition { get; set; }

        /// <summary>Holds or lets go of a key or a mouse button (given by its number), as the host's player does.</summary>
        public static void Set(object keyOrButton, bool down)
        {
            if (down) held.Add(keyOrButton); else held.Remove(keyOrButton);
        }

        internal static void EndFrame()
        {
            before.Clear();
            before.UnionWith(held);
        }

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && before.Contains(key);
        public static bool GetMouseButton(int button) => held.Contains(button);
        public static bool GetMouseButtonUp(int button) => !held.Contains(button) && before.Contains(button);
    }

    public static class Screen
    {
        public static int width = 800;
        public static int height = 480;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>Int values, kept in a file by Save() and read back at the next start.</summary>
    public static class PlayerPrefs
    {
        public static string path = "game.prefs";
        static Dictionary<string, int> values;

        public static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, int>();
                    if (File.Exists(path))
                        foreach (var line in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(p => p.Length == 2))
                            values[line[0]] = int.Parse(line[1]);
                }
                return values;
            }
        }

        /// <summary>Forgets the values in memory, so that the next use reads the file again, as a new start does.</summary>
        public static void Reload() => values = null;

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out int v) ? v : defaultValue;
        public static void SetInt(string key, int value) => Values[key] = value;
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteAll() => Values.Clear();
        public static void Save() => File.WriteAllLines(path, Values.Select(p => p.Key + "\t" + p.Value));
    }

    public static class Application
    {
        public static int targetFrameRate;
        public static void Quit() => Engine.quitRequested = true;
        public static void LoadLevel(string name) => Engine.RequestLoad(name);
        public static void LoadLevel(int index) => Engine.RequestLoad(Engine.SceneName(index));
        public static int loadedLevel => Engine.SceneIndex(Engine.activeScene);
        public static string loadedLevelName => Engine.activeScene;

        // The scene loads a frame after the request reaches 0.9 progress.
        public static AsyncOperation LoadLevelAsync(string name) => Engine.pendingAsync = new AsyncOperation { scene = name };
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static void LoadScene(string name) => Engine.RequestLoad(name);
        public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };
    }
}
