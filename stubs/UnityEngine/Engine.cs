// Stand-in for the Unity engine's services (not Unity itself): saved preferences in a plain text
// file, time, quality, input, logging, resources and the application.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, int> prefs;

        // Every saved value, for the start's show.
        public static IReadOnlyDictionary<string, int> saved => Prefs;

        static Dictionary<string, int> Prefs => prefs ??= File.Exists(FileName)
            ? File.ReadAllLines(FileName).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => Prefs.TryGetValue(key, out int value) ? value : defaultValue;

        /// <summary>
        /// SetInt and DeleteAll write the whole file at once in this stub. Unity keeps changes in
        /// memory until PlayerPrefs.Save is called or the application quits.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            Prefs[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            Prefs.Clear();
            Save();
        }

        static void Save() => File.WriteAllLines(FileName, Prefs.Select(p => p.Key + "=" + p.Value));
    }

    public static class Time
    {
        public static float timeScale { get; set; } = 1f;
        /// <summary>
        /// This is a fixed 0.02 seconds per frame scaled by timeScale, whereas Unity's deltaTime
        /// follows the real frame time.
        /// </summary>
        public static float deltaTime => 0.02f * timeScale;
    }

    public static class QualitySettings
    {
        static int level = 3;

        public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) => level = index;
        public static int GetQualityLevel() => level;
    }

    public static class RenderSettings
    {
        public static float ambientIntensity { get; set; } = 1f;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

        // For the start: holds the key down for the next frame.
        public static void Press(KeyCode key) => held.Add(key);

        public static bool GetKeyDown(KeyCode key) => held.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine(message);
    }

    // No assets exist, so each load gives a blank placeholder named for its path.
    public static class Resources
    {
        public static Object Load(string path) => Load(path, typeof(GameObject));

        /// <summary>
        /// Unity gives null for a path with no asset.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance) =>
            systemTypeInstance == typeof(Sprite) ? new Sprite { name = path } : new GameObject(path, false);

        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
    }

    public static class Application
    {
        // For the start: the game has quit.
        public static bool hasQuit { get; internal set; }

        public static string loadedLevelName => SceneManager.current;
        public static int loadedLevel => SceneManager.scenes.IndexOf(loadedLevelName);

        public static void LoadLevel(string name) => SceneManager.LoadScene(name);
        public static void LoadLevel(int index) => SceneManager.LoadScene(SceneManager.scenes[index]);

        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            hasQuit = true;
        }
    }
}
