using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the host on a fresh device folder and hears what the player would.</summary>
public abstract class GameTest : IDisposable
{
    protected readonly string folder = Path.Combine(Path.GetTempPath(), "entrance-test-" + Guid.NewGuid().ToString("N"));
    protected readonly List<string> heard = new List<string>();

    protected GameTest()
    {
        Host.Start(folder);
        Engine.Reported += heard.Add;
    }

    public void Dispose()
    {
        Engine.Reported -= heard.Add;
        Assert.Empty(Engine.Errors);
        if (Directory.Exists(folder)) Directory.Delete(folder, true);
    }

    /// <summary>Loads the scene and plays its first second, as the example does.</summary>
    protected void Load(string scene)
    {
        Engine.LoadScene(scene);
        Engine.Play(1);
    }

    /// <summary>The choices the builder saves for the entrance scenes to play.</summary>
    protected static void SaveEntrance(string backdrop, string effect, string font = "Mostwasted", string song = "The Game")
    {
        PlayerPrefs.SetString("backgroundSelected", backdrop);
        PlayerPrefs.SetString("effectSelected", effect);
        PlayerPrefs.SetString("SongSelected", song);
        PlayerPrefs.SetString("fontSelected", font + " (UnityEngine.Font)");
        PlayerPrefs.SetString("finalText", "Hulk");
    }

    protected static void Steps(params string[] steps)
    {
        foreach (string step in steps) Host.Run(step);
    }

    protected static GameObject Find(string name) { return GameObject.Find(name); }
    protected static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
}
