/*
 * Plays a saved entrance through EBPlaybackController. Each test saves a backdrop and an effect
 * with Play, loads EntranceScene, then advances time with Engine.Play and checks objects by name.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EBPlaybackTests : GameTest
{
    /// <summary>
    /// Fixes the font and song, and unlike GameTest.Load plays no time after loading, so each later
    /// Engine.Play counts from the load.
    /// </summary>
    void Play(string backdrop, string effect)
    {
        SaveEntrance(backdrop, effect, "LeagueSpartan-Bold", "Burn It Down");
        Engine.LoadScene("EntranceScene");
    }

    /// <summary>
    /// Looked up by name on each use, so after a new Play it reads the controller of the scene just
    /// loaded.
    /// </summary>
    static EBPlaybackController Controller { get { return Get<EBPlaybackController>("EntranceEffects"); } }

    [Fact]
    public void TheSavedChoicesPlayWithTextBackdropSongAndLoopingEffects()
    {
        Play("dortedex_anim_mock_bg_blue_wave", "effect1");
        Text text = Get<Text>("Background Text 1(Clone)");
        Assert.Same(Find("TextContainer").transform, text.transform.parent);
        Assert.Equal("Hulk", text.text);
        Assert.Equal("LeagueSpartan-Bold", text.font.name);
        Assert.Equal(70, text.resizeTextMaxSize);
        Assert.Equal("dortedex_anim_mock_bg_blue_wave", Get<Image>("Background").sprite.name);
        Assert.Equal("Burn It Down", Get<AudioSource>("EntranceEffects").clip.name);
        // The waits add up, so Steam Left is checked at 0.5, 1.5, 3.5 and 9.5 seconds of played
        // time and must be absent, present, absent and then present again, which shows that the
        // effect repeats.
        Engine.Play(0.5f);
        Assert.Null(Find("Steam Left"));
        Engine.Play(1);
        Assert.NotNull(Find("Steam Left"));
        Engine.Play(2);
        Assert.Null(Find("Steam Left"));
        Engine.Play(6);
        Assert.NotNull(Find("Steam Left"));
        Assert.True(Find("Background").transform.localPosition.z < 0);
    }

    [Fact]
    public void EachEffectSpawnsItsPrefabsAndSetsItsFlags()
    {
        // Each row gives the effect, the names expected directly under EffectsCanvas and under
        // BackgroundCanvas, and the flags expected true, sorted and joined by spaces.
        var effects = new[]
        {
            ("effect1", "Sparks Steam Flash", "Spotlight", ""),
            ("effect2", "Smoke - Low|Spotlight - Bottom Only|Sparks - Impact|Lightning", "", "lightningOn"),
            ("effect3", "Steam Sequence|Explosion", "", "steamSequence"),
            ("effect4", "Spotlight - looping|Sparks - Colored|Text Explosion|Distortion", "", "distortStatic loopSpotlights"),
            ("effect5", "Lasers|Spotlight - Top & Bottom|Sparks - Shooting", "", "laserCornerOn"),
            ("effect6", "Lasers|Steam Sequence|Sparks - Bottom Center|Spotlight - Colored|Fire Line|Distortion|Sparks - Center", "", "distortStaticandGrid laserCornerOn steamSequenceBack"),
        };
        string[] flags = { "distortStatic", "distortStaticandGrid", "lightningOn", "steamSequenceBack", "laserCornerOn", "steamSequence", "loopSpotlights" };
        foreach (var (effect, inEffects, inBackground, on) in effects)
        {
            Play("dortedex_anim_mock_bg_ice", effect);
            // Keeps only direct children of the canvas, inactive ones included, strips "(Clone)"
            // and joins the names with "|" in the order GetComponentsInChildren yields them.
            string Spawned(string canvas) => string.Join("|", Find(canvas).transform.GetComponentsInChildren<Transform>(true)
                .Where(t => t.parent == Find(canvas).transform).Select(t => t.name.Replace("(Clone)", "")));
            // A row without "|" has its spaces turned into "|", so "Sparks Steam Flash" stands for
            // "Sparks|Steam|Flash". Rows that contain "|" are kept as they are, because their
            // names hold spaces.
            Assert.Equal(inEffects.Contains('|') ? inEffects : inEffects.Replace(' ', '|'), Spawned("EffectsCanvas"));
            Assert.Equal(inBackground, Spawned("BackgroundCanvas"));
            // Reads each listed field by reflection, keeps the true ones and sorts them. For
            // effect6 that gives "distortStaticandGrid laserCornerOn steamSequenceBack".
            Assert.Equal(on, string.Join(" ", flags.Where(f => (bool)typeof(EBPlaybackController).GetField(f).GetValue(Controller)).OrderBy(f => f)));
        }
    }

    [Fact]
    public void TheBackdropFlagsSwitchTheBackdropScriptsAndGreenWinsOverBlueOverPurple()
    {
        Play("dortedex_anim_mock_bg_green_x", "effect1");
        Assert.Null(Find("Back Effects"));
        Assert.Null(Find("AnimatedBackground"));
        Assert.Null(Find("SecondBackground"));
        Assert.Null(Find("BlueColorFilter"));
        Assert.NotNull(Find("Static(Clone)"));
        Assert.Same(Find("EffectsCanvas").transform, Find("Static Frames(Clone)").transform.parent);
        Engine.Play(3);
        Assert.NotNull(Find("GreenColorFilter"));
        Assert.Null(Find("NoSignal"));
        Engine.Play(0.3f);
        Assert.NotNull(Find("NoSignal"));

        Play("dortedex_anim_mock_bg_fire_burst", "effect1");
        Assert.NotNull(Find("Back Effects"));
        Assert.Null(Find("Background"));
        Assert.Equal("dortedex_anim_mock_bg_red_x", Get<Image>("SecondBackground").sprite.name);
        Assert.Null(Find("Static(Clone)"));
        Assert.Null(Find("Static Frames(Clone)"));

        Play("merican_flag_1_0001", "effect1");
        Assert.NotNull(Find("AnimatedBackground"));
        Assert.Null(Get<Image>("Background").sprite);

        Play("dortedex_anim_mock_bg_red_circle", "effect1");
        Assert.Null(Find("Back Effects"));
        // Both flags are forced on after the load. Every object under Filters, including Filters
        // itself, is then reactivated, and Awake runs again so FilterEffect decides afresh.
        Controller.greenFilterOn = Controller.blueFilterOn = true;
        GameObject filters = Find("Filters");
        foreach (Transform filter in filters.transform.GetComponentsInChildren<Transform>(true)) filter.gameObject.SetActive(true);
        filters.GetComponent<FilterEffect>().Awake();
        Engine.Play(3);
        // Keeps the filter names that Find still returns. A single name left means the script kept
        // only that filter.
        Assert.Equal(new[] { "GreenColorFilter" }, new[] { "GreenColorFilter", "BlueColorFilter", "PurpleColorFilter" }.Where(n => Find(n)).ToArray());
        Controller.greenFilterOn = false;
        foreach (Transform filter in filters.transform.GetComponentsInChildren<Transform>(true)) filter.gameObject.SetActive(true);
        filters.GetComponent<FilterEffect>().Awake();
        Engine.Play(3);
        Assert.Equal(new[] { "BlueColorFilter" }, new[] { "GreenColorFilter", "BlueColorFilter", "PurpleColorFilter" }.Where(n => Find(n)).ToArray());
    }

    [Fact]
    public void DistWarpPicksItsBranchByTheFlagsAndSteamSequenceWithNeitherFlagTurnsOff()
    {
        Play("dortedex_anim_mock_bg_ice", "effect4");
        Assert.Null(Find("Static"));
        Engine.Play(1.05f);
        Assert.NotNull(Find("Static"));
        Assert.NotNull(Find("Grid"));

        // Grid is absent at first, StaticDistort and Static show by 2.05 seconds, and Grid shows
        // only by 8.75, the sum of both waits.
        Play("dortedex_anim_mock_bg_ice", "effect6");
        Assert.Null(Find("Grid"));
        Engine.Play(2.05f);
        Assert.NotNull(Find("StaticDistort"));
        Assert.NotNull(Find("Static"));
        Engine.Play(6.7f);
        Assert.NotNull(Find("Grid"));

        // Both prefabs are checked straight after Instantiate, with no time played.
        Play("dortedex_anim_mock_bg_ice", "effect1");
        GameObject distortion = (GameObject)Object.Instantiate(Resources.Load("Effects/Distortion"));
        GameObject steam = (GameObject)Object.Instantiate(Resources.Load("Effects/Steam Sequence"));
        Assert.False(distortion.activeSelf);
        Assert.False(steam.activeSelf);
    }
}
