using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's state is static (time, scene, prefs), so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A new start of the game for each test: empty saved prefs in a file of its own, normal time, no
/// keys held, and the save state read afresh.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string prefsPath = Path.GetTempFileName();

    protected GameTest()
    {
        PlayerPrefs.path = prefsPath;
        NewStart();
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1f;
        Engine.quitRequested = false;
        foreach (KeyCode k in Enum.GetValues(typeof(KeyCode))) Input.Set(k, false);
        Input.Set(0, false);
    }

    /// <summary>What a new start forgets: the prefs in memory and the save state read from them.</summary>
    protected static void NewStart()
    {
        PlayerPrefs.Reload();
        typeof(TELROLIX.Data.SaveManager).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
    }

    protected static void Load(string scene, int frames = 1)
    {
        Host.Load(scene);
        Host.Frames(frames);
    }

    protected static GameObject Find(string name) => Host.Find(name);
    protected static T Get<T>(string name) => Host.Find(name).GetComponent<T>();
    protected static void Run(params string[] commands)
    {
        foreach (var c in commands) Host.Execute(c);
    }

    public void Dispose() => File.Delete(prefsPath);
}
