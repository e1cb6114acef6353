/*
 * Checks scene transitions, pausing and text sizing in scripted runs. A change waits briefly,
 * writes its target to LevelToLoad, loads the loading scene and then adds the target. Tests
 * observe this through the heard log's scene lines, that key and the active objects. Music is
 * tracked through every KeepMusic object, so the tests can assert that exactly one survives a
 * change.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneChangeTests : GameTest
{
    /// <summary>
    /// Collects the audio source of each KeepMusic object present, so a count above one means the
    /// menu music was duplicated.
    /// </summary>
    static AudioSource[] Music() { return Object.FindObjectsOfType(typeof(KeepMusic)).Select(k => ((KeepMusic)k).GetComponent<AudioSource>()).ToArray(); }

    [Fact]
    public void PauseStopsTimeAndTheSongAndResumeStartsThemAgain()
    {
        SaveEntrance("dortedex_anim_mock_bg_ice", "effect2");
        Load("EntranceScene6");
        Transform bar = Find("TopBar").transform;
        Steps("tap:PauseButton");
        Assert.Equal(0, Time.timeScale);
        Assert.False(Get<AudioSource>("EntranceEffects").isPlaying);
        Assert.True(Find("PauseElements").activeSelf);
        Assert.Equal(928f, bar.localPosition.y);
        float time = Time.time;
        // During the wait the top bar still moves from 928 to 902, while Time.time stays fixed and
        // no effect objects appear. So the bar's motion runs without scaled time.
        Steps("wait:5");
        Assert.Equal(902f, bar.localPosition.y);
        Assert.Equal(time, Time.time);
        Assert.Null(Find("Sparks1"));
        // Resume restores the time scale only after a delay: it is still 0 at 0.2 seconds and 1 by
        // 0.6.
        Steps("tap:ResumeButton", "wait:0.2");
        Assert.Equal(0, Time.timeScale);
        Steps("wait:0.4");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Get<AudioSource>("EntranceEffects").isPlaying);
        Assert.Null(Find("PauseElements"));
        Steps("wait:1");
        Assert.NotNull(Find("Sparks1"));
    }

    [Fact]
    public void ASceneChangeGoesThroughLoadingSceneAndKeepsOneMenuMusic()
    {
        Load("MainMenu");
        Steps("tap:BuildButton", "wait:1");
        Assert.Equal("scene added: EntranceBuilder", heard.Last(l => l.StartsWith("scene")));
        Assert.Single(Music());
        Steps("tap:Menu", "wait:1");
        Assert.Single(Music());
        Assert.True(Music()[0].isPlaying);
        Assert.Single(Object.FindObjectsOfType(typeof(DontDestroyOnLoad)));
        Assert.Null(Find("LoadingCanvas"));
        Assert.Equal("scene added: MainMenu", heard.Last(l => l.StartsWith("scene")));
    }

    [Fact]
    public void TextShrinksOnASmallLowDpiAndroidScreenOnly()
    {
        // Only the 800-wide screen at density 160 gets the title size 36. Raising either the
        // density or the width gives 60.
        Steps("device:screen=800x1440@160");
        Load("MainMenu");
        Assert.Equal(36, Get<Text>("Title").fontSize);
        foreach (string screen in new[] { "screen=800x1440@200", "screen=1080x1440@160" })
        {
            Steps("device:" + screen);
            Load("MainMenu");
            Assert.Equal(60, Get<Text>("Title").fontSize);
        }
    }

    [Fact]
    public void ChangesWaitBeforeLoadingAndResetTime()
    {
        Load("MainMenu");
        Time.timeScale = 0;
        // The tap resets time to 1 and disables the button, and LevelToLoad is written only after
        // more than 0.1 seconds.
        Steps("tap:SuperstarsButton");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Get<Button>("SuperstarsButton").interactable);
        Engine.Play(0.1f);
        Assert.Equal("", PlayerPrefs.GetString("LevelToLoad"));
        Engine.Play(0.1f);
        Assert.Equal("Superstars", PlayerPrefs.GetString("LevelToLoad"));
        Assert.Contains("scene loaded: LoadingScene", heard);
        // The loading canvas stays until the target scene is added, and its front camera is gone
        // two steps later.
        while (!heard.Contains("scene added: Superstars"))
        {
            Assert.NotNull(Find("LoadingCanvas"));
            Engine.Step();
        }
        Assert.NotNull(Find("LoadingCamera Front"));
        Engine.Step();
        Engine.Step();
        Assert.Null(Find("LoadingCamera Front"));

        Load("MainMenu");
        // After PreventCache the button is still disabled at 0.5 seconds and enabled again by 0.7.
        Get<ChangeScene>("SuperstarsButton").PreventCache();
        Steps("wait:0.5");
        Assert.False(Get<Button>("SuperstarsButton").interactable);
        Steps("wait:0.2");
        Assert.True(Get<Button>("SuperstarsButton").interactable);

        Load("Superstars");
        Time.timeScale = 0;
        // Back starts the out animation on both animators, even with the time scale set to 0
        // beforehand. LevelToLoad switches to the main menu only between 0.6 and 0.8 seconds
        // later.
        Steps("tap:BackButton");
        Assert.True(Get<Animator>("Superstars").GetBool("animateOut"));
        Assert.True(Get<Animator>("Background").GetBool("animateOut"));
        Steps("wait:0.6");
        Assert.Equal("Superstars", PlayerPrefs.GetString("LevelToLoad"));
        Steps("wait:0.2");
        Assert.Equal("MainMenu", PlayerPrefs.GetString("LevelToLoad"));

        SaveEntrance("dortedex_anim_mock_bg_ice", "effect1");
        Time.timeScale = 0;
        // Loading an entrance scene resets the time scale to 1, and the back key returns to the
        // main menu within half a second.
        Load("EntranceScene");
        Assert.Equal(1, Time.timeScale);
        Steps("key:back", "wait:0.5");
        Assert.Contains("scene added: MainMenu", heard);
    }
}
