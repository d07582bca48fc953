using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the game through the start, as a player would, each test from a fresh install: nothing
// saved, time running, no ads initialised.
public abstract class Play
{
    protected static readonly Color Lit = new Color32(255, 255, 24, 255), Grey = new Color32(101, 101, 101, 255);

    protected Play()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Advertisement.isInitialized = false;
        Advertisement.showResult = ShowResult.Finished;
    }

    // Loads the scene, runs the commands and gives what was printed.
    protected static string Open(string scene, params string[] commands) => Printed(() => Program.Load(scene), commands);

    protected static string Do(params string[] commands) => Printed(() => { }, commands);

    static string Printed(Action load, string[] commands)
    {
        TextWriter console = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            load();
            foreach (string command in commands)
                Program.Run(command);
        }
        finally
        {
            Console.SetOut(console);
        }
        return printed.ToString();
    }

    protected static void Save(string key, int value) => PlayerPrefs.SetInt(key, value);
    protected static int Saved(string key) => PlayerPrefs.GetInt(key);
    protected static int Quality => QualitySettings.GetQualityLevel();
    protected static string Scene => Application.loadedLevelName;
    protected static bool Shown(string name) => GameObject.Find(name) != null;
    protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
    protected static string TextOf(string name) => Get<Text>(name).text;
    protected static Color Colour(string name) => Get<Image>(name).color;
    protected static string SpriteOf(string name) => Get<Image>(name).sprite.name;
}
