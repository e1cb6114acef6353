/*
 * Checks PlayEntrance, which plays a saved entrance. Each test saves choices, loads an
 * EntranceScene variant, steps once, then advances time and looks objects up by name. FlagsOn
 * turns the public bool fields into one sorted string, so the flags each backdrop and effect sets
 * can be compared.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayEntranceTests : GameTest
{
    /// <summary>
    /// Loads EntranceScene1 unless told otherwise, with one Engine.Step before the first checks.
    /// </summary>
    void Play(string backdrop, string effect, string font = "Mostwasted", string scene = "EntranceScene1")
    {
        SaveEntrance(backdrop, effect, font);
        Engine.LoadScene(scene);
        Engine.Step();
    }

    static PlayEntrance Entrance { get { return Get<PlayEntrance>("EntranceEffects"); } }

    [Fact]
    public void ASavedEntrancePlaysItsSongBackdropNameAndTimedEffectsThenMainMenu()
    {
        Play("dortedex_anim_mock_bg_ice", "effect2", "Castle Dracustein", "EntranceScene6");
        Assert.Equal("The Game", Get<AudioSource>("EntranceEffects").clip.name);
        Assert.True(Get<AudioSource>("EntranceEffects").isPlaying);
        Assert.Equal("dortedex_anim_mock_bg_ice", Get<Image>("Background").sprite.name);
        Assert.Null(Find("RegularText"));
        // Of the six text holders, only the one matching EntranceScene6 is found.
        Assert.Equal(new[] { "Background6TextHolder" }, Enumerable.Range(1, 6).Select(i => "Background" + i + "TextHolder").Where(n => Find(n)).ToArray());
        Text name = Find("Background6TextHolder").GetComponentInChildren<Text>();
        Assert.Equal("Hulk", name.text);
        Assert.Equal("Castle Dracustein", name.font.name);
        Assert.Equal(120, name.resizeTextMaxSize);

        // The waits add up: the filter and Sparks1 are absent at 1.5 seconds and present at 2.5,
        // the filter is gone at 8.5, and MainMenu loads only by 30.
        Engine.Play(1.5f);
        Assert.Null(Find("BlueColorFilter"));
        Assert.Null(Find("Sparks1"));
        Engine.Play(1);
        Assert.NotNull(Find("BlueColorFilter"));
        Assert.NotNull(Find("Sparks1"));
        Assert.NotNull(Find("LightningTop"));
        Engine.Play(6);
        Assert.Null(Find("BlueColorFilter"));
        Assert.DoesNotContain("scene loaded: MainMenu", heard);
        Engine.Play(21.5f);
        Assert.Contains("scene loaded: MainMenu", heard);
    }

    [Fact]
    public void TheFontIsCutFromItsSavedFormAndEachFontHasItsSizeCap()
    {
        var caps = new Dictionary<string, int> { ["Bradley Gratis"] = 100, ["Castle Dracustein"] = 120, ["Docker Three"] = 60, ["LeagueSpartan-Bold"] = 70, ["Mostwasted"] = 40, ["square_sans_serif_7"] = 60 };
        foreach (var cap in caps)
        {
            Play("dortedex_anim_mock_bg_blue_wave", "effect1", cap.Key);
            // The scene is EntranceScene1, so the name sits in Background1TextHolder.
            Text text = Find("Background1TextHolder").GetComponentInChildren<Text>();
            // SaveEntrance stores "Name (UnityEngine.Font)". Assert.Same shows that the suffix is
            // cut and the font is loaded from Fonts/ by its name.
            Assert.Same(Resources.Load("Fonts/" + cap.Key, typeof(Font)), text.font);
            Assert.Equal(cap.Value, text.resizeTextMaxSize);
        }
    }

    static string[] FlagsOn()
    {
        // Every public bool field except backgroundSet, read from the current Entrance, keeping
        // the names of the true ones in sorted order.
        return typeof(PlayEntrance).GetFields().Where(f => f.FieldType == typeof(bool) && f.Name != "backgroundSet" && (bool)f.GetValue(Entrance))
            .Select(f => f.Name).OrderBy(n => n).ToArray();
    }

    [Fact]
    public void EachBackdropAndEachEffectSetsItsFlagsAndAnUnknownNameNone()
    {
        var backdrops = new Dictionary<string, string>
        {
            ["dortedex_anim_mock_bg_blue_wave"] = "movingBackground singleFlashOn",
            ["dortedex_anim_mock_bg_fire_burst"] = "secondBackground",
            ["dortedex_anim_mock_bg_green_x"] = "backLightOff greenFilterOn staticFramesOn staticScreen",
            ["dortedex_anim_mock_bg_ice"] = "blueFilterOn",
            ["merican_flag_1_0001"] = "animateBackground",
            ["dortedex_anim_mock_bg_red_circle"] = "backLightOff purpleFilterOn",
            ["unknown"] = "",
        };
        foreach (var backdrop in backdrops)
        {
            // A known backdrop is loaded first. Then _reset, which is not public and so is reached
            // by reflection, clears the flags before _setBackround runs on its own. The unknown
            // name is loaded over ice, so its empty result shows that blueFilterOn was cleared.
            Play(backdrop.Key == "unknown" ? "dortedex_anim_mock_bg_ice" : "dortedex_anim_mock_bg_blue_wave", "none");
            Entrance.GetType().GetMethod("_reset", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Entrance, null);
            Entrance._setBackround(backdrop.Key);
            Assert.Equal(backdrop.Value, string.Join(" ", FlagsOn()));
            // backgroundSet becomes true even for a name that sets no flag.
            Assert.True(Entrance.backgroundSet);
        }
        var effects = new Dictionary<string, string>
        {
            ["effect1"] = "sparksOn spotlightsOn steamOn",
            ["effect2"] = "bottomOnlySmoke lightningOn lowSmokeOn sparkImpactOn",
            ["effect3"] = "explosionOn steamSequence",
            ["effect4"] = "coloredSparks distortStatic loopSpotlights skyExplosionOn",
            ["effect5"] = "laserCornerOn shootSparksFromCorner topBottomSpotlights",
            ["effect6"] = "bottomCenterSparks centerSparkExplosion coloredSpotlights distortStaticandGrid firelineAndGlowOn laserCornerOn steamSequenceBack",
            ["effect7"] = "",
        };
        foreach (var effect in effects)
        {
            // The backdrop "unknown" sets no flag, so only the effect's flags count.
            Play("unknown", effect.Key);
            Assert.Equal(effect.Value, string.Join(" ", FlagsOn()));
        }
    }

    [Fact]
    public void FlashFollowsTheLightningTimingWhenLightningIsOn()
    {
        Play("dortedex_anim_mock_bg_blue_wave", "effect1");
        Transform flash = Find("Single Flash").transform;
        Assert.Equal(300f, flash.localScale.x);
        Engine.Play(0.3f);
        Assert.Equal(0f, flash.localScale.x);

        // effect2 sets lightningOn. The flash is 0 at 1.5 seconds and back to 300 at 2.05, and
        // Static shows without StaticDistort.
        Play("dortedex_anim_mock_bg_blue_wave", "effect2");
        flash = Find("Single Flash").transform;
        Engine.Play(1.5f);
        Assert.Equal(0f, flash.localScale.x);
        Engine.Play(0.55f);
        Assert.Equal(300f, flash.localScale.x);
        Assert.NotNull(Find("Static"));
        Assert.Null(Find("StaticDistort"));
    }

    [Fact]
    public void SteamSequenceBackPicksThePinkAndYellowLasers()
    {
        // With effect6, by 1.9 seconds SteamL4 shows but SteamL1 does not, pink right lasers come
        // by 3.5 seconds and yellow centre lasers by 9.
        Play("dortedex_anim_mock_bg_ice", "effect6");
        Engine.Play(1.9f);
        Assert.NotNull(Find("SteamL4"));
        Assert.Null(Find("SteamL1"));
        Assert.Null(Find("LasersPinkRight"));
        Engine.Play(1.6f);
        Assert.NotNull(Find("LasersPinkRight"));
        Assert.Null(Find("LasersYellowCenter"));
        Engine.Play(5.5f);
        Assert.NotNull(Find("LasersYellowCenter"));

        // effect5 turns on laserCornerOn without steamSequenceBack, and green lasers show instead
        // of pink or red.
        Play("dortedex_anim_mock_bg_ice", "effect5");
        Engine.Play(0.5f);
        Assert.Null(Find("LasersPinkRight"));
        Assert.NotNull(Find("LasersGreenRight"));
        Assert.Null(Find("LasersRedRight"));
    }

    [Fact]
    public void TheMovingBackgroundTurnsAtItsLimits()
    {
        Play("dortedex_anim_mock_bg_blue_wave", "effect1");
        Transform background = Find("Background").transform;
        var zs = new List<float>();
        // One Engine.Step per sample, so each index counts a frame.
        for (int i = 0; i < 200; i++) { Engine.Step(); zs.Add(background.localPosition.z); }
        // The lowest z is exactly -43.5, the frame after it is higher, so the motion turned there,
        // and the highest z after the turn is 0.5.
        Assert.Equal(-43.5f, zs.Min());
        int turn = zs.IndexOf(zs.Min());
        Assert.True(zs[turn + 1] > zs[turn]);
        Assert.Equal(0.5f, zs.Skip(turn).Max());
    }

    [Fact]
    public void TheSpotlightsSwingAndSpeedUpAfterTwoSwings()
    {
        Play("dortedex_anim_mock_bg_ice", "effect1");
        Transform left = Find("Spotlight Left").transform, right = Find("Spotlight Right").transform;
        var steps = new List<float>();
        for (int i = 0; i < 600; i++)
        {
            float z = left.localRotation.z;
            Engine.Step();
            steps.Add(System.Math.Abs(left.localRotation.z - z));
        }
        // The first frame moves by 0.004 and some later frame by 0.01, and z ends between -0.4 and
        // 0.2, give or take 0.01.
        Assert.Equal(0.004f, steps[0], 4);
        Assert.Contains(steps, s => System.Math.Abs(s - 0.01f) < 1e-4);
        Assert.True(left.localRotation.z <= 0.2f + 0.01f && left.localRotation.z >= -0.4f - 0.01f);
    }

    [Fact]
    public void TheBigExplosionGoesOffAtTheEndOfEachCycle()
    {
        Play("dortedex_anim_mock_bg_ice", "effect3");
        // bigExplosion shows at 4 seconds and is gone at 5.2, while middleExplosion shows.
        Engine.Play(4);
        Assert.NotNull(Find("bigExplosion"));
        Engine.Play(1.2f);
        Assert.Null(Find("bigExplosion"));
        Assert.NotNull(Find("middleExplosion"));
    }

    [Fact]
    public void StaticFramesShowOnlyWithStaticFramesOn()
    {
        // green_x sets staticFramesOn, so Effect StaticFrames shows at once. With ice and effect5
        // it is absent.
        Play("dortedex_anim_mock_bg_green_x", "effect3");
        Assert.NotNull(Find("Effect StaticFrames"));
        Engine.Play(3.25f);
        Assert.NotNull(Find("NoSignal"));

        Play("dortedex_anim_mock_bg_ice", "effect5");
        Assert.Null(Find("Effect StaticFrames"));
        Assert.NotNull(Find("TopWhiteLight"));
    }
}
