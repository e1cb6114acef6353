/*
 * Builds the two kinds of entrance playback scene. EntranceScene1 to EntranceScene6 share one
 * layout driven by PlayEntrance, with an EffectsPlayer for each effect type. EntranceScene is the
 * EBPlaybackController layout, whose effects are prefabs registered under Effects/. Both kinds
 * share the backdrop layers from Backdrop and the pause menu and back key from PauseAndBack.
 * ShowVisuals builds the child images listed in Visuals, named and tagged per entry, for both the
 * per-type players and each effect prefab.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Host;

public static partial class Scenes
{
    /// <summary>What each effect shows, as "tag:name" (or a bare name), keyed by its EffectsPlayer type.</summary>
    static readonly Dictionary<string, string[]> Visuals = new Dictionary<string, string[]>
    {
        ["Sparks"] = new[] { "sparks:Sparks Left", "sparks:Sparks Right" },
        ["Spotlights"] = new[] { "spotlight:Spotlight Left", "spotlight:Spotlight Right" },
        ["Steam"] = new[] { "steam:Steam Left", "steam:Steam Right" },
        ["Flash"] = new[] { "singleFlash:Single Flash" },
        ["Explosion"] = new[] { "explosion:middleExplosion", "explosion:bigExplosion", "explosion:Sidexplosion" },
        ["SteamSequence"] = new[] { "steamSequence:SteamL1", "steamSequence:SteamR1", "steamSequence:SteamL2", "steamSequence:SteamR2", "steamSequence:SteamL3", "steamSequence:SteamR3", "steamSequence:SteamL4", "steamSequence:SteamR4" },
        ["Lasers"] = new[] { "pinklaser:LasersPinkRight", "pinklaser:LasersPinkLeft", "pinklaser:LasersYellowCenter", "lasers:LasersGreenRight", "lasers:LasersGreenLeft", "lasers:LasersRedLeft", "lasers:LasersRedRight" },
        ["Static"] = new[] { "StaticWave" },
        ["TopBottomSpotlights"] = new[] { "topBottomSpotlight:TopWhiteLight", "topBottomSpotlight:BottomWhiteLight" },
        ["Filter"] = new[] { "GreenColorFilter", "BlueColorFilter", "PurpleColorFilter" },
        ["ShootingSparks"] = new[] { "shootingSparks:SparksBottomLeft", "shootingSparks:SparksBottomRight", "shootingSparks:SparksTopRight", "shootingSparks:SparksTopLeft" },
        ["StaticFrames"] = new[] { "staticFrames:NoSignal", "staticFrames:Distortion1" },
        ["LowSmoke"] = new[] { "lowSmoke:smokeBottom", "lowSmoke:smokeTop" },
        ["BottomOnlySpotlight"] = new[] { "BottomOnlyWhiteLight" },
        ["SparkImpact"] = new[] { "sparkImpact:Sparks1", "sparkImpact:Sparks2" },
        ["Lightning"] = new[] { "lightning:LightningTop", "lightning:LightningBottom", "lightning:LightningLongRight", "lightning:LightningLongLeft" },
        ["distWarp"] = new[] { "distortion:Static", "distortion:DistWarp2", "distortionGrid:StaticDistort", "distortionGrid:Rings", "distortionGrid:Grid" },
        ["LoopingSpotlights"] = new[] { "Looping Spotlight Left", "Looping Spotlight Right" },
        ["ColoredSparks"] = new[] { "shootingColoredSparks:ColoredSparksLeft", "shootingColoredSparks:ColoredSparksRight", "sparksSpray:SparksSprayLeft", "sparksSpray:SparksSprayRight" },
        ["TextExplosion"] = new[] { "skyExplosion:BigSkyExplosion", "skyExplosion:SparksImpactBottomLeft", "skyExplosion:SparksImpactTopRight" },
        ["BottomCenterSparks"] = new[] { "bottomCenterSparks:WhiteSparksLeft", "bottomCenterSparks:WhiteSparksRight", "bottomCenterSparks:SparkFlashHolder", "bottomCenterSparks:PinkColoredSparkExplosion" },
        ["ColoredSpotlights"] = new[] { "coloredSpotlights:BottomPinkLight", "coloredSpotlights:BottomYellowLight" },
        ["FireLine"] = new[] { "Fireline" },
        ["CenterSparkExplosion"] = new[] { "CenterSparkHolder" },
    };

    /// <summary>The effect prefabs that EBPlaybackController spawns: the script and what it shows.</summary>
    static readonly Dictionary<string, Type> EffectPrefabs = new Dictionary<string, Type>
    {
        ["Sparks"] = typeof(SparksEffect), ["Steam"] = typeof(SteamEffect), ["Spotlight"] = typeof(SpotlightEffect),
        ["Flash"] = typeof(FlashEffect), ["Smoke - Low"] = typeof(LowSmokeEffect), ["Spotlight - Bottom Only"] = typeof(BottomOnlySpotlightEffect),
        ["Sparks - Impact"] = typeof(SparkImpactEffect), ["Lightning"] = typeof(LightningEffect), ["Steam Sequence"] = typeof(SteamSequenceEffect),
        ["Explosion"] = typeof(ExplosionEffect), ["Spotlight - looping"] = typeof(LoopingSpotlightsEffect), ["Sparks - Colored"] = typeof(ColoredSparksEffect),
        ["Text Explosion"] = typeof(TextExplosionEffect), ["Distortion"] = typeof(DistWarpEffect), ["Lasers"] = typeof(LasersEffect),
        ["Spotlight - Top & Bottom"] = typeof(TopBottomSpotlightsEffect), ["Sparks - Bottom Center"] = typeof(BottomCenterSparksEffect),
        ["Spotlight - Colored"] = typeof(ColoredSpotlightsEffect), ["Fire Line"] = typeof(FireLineEffect), ["Sparks - Center"] = typeof(CenterSparkExplosionEffect),
        ["Static"] = typeof(StaticEffect), ["Static Frames"] = typeof(StaticFramesEffect), ["Sparks - Shooting"] = typeof(ShootingSparksEffect),
    };

    /// <summary>
    /// Six scene names share one builder, so EntranceScene1 to EntranceScene6 are laid out
    /// identically.
    /// </summary>
    static void RegisterEntranceResources()
    {
        for (int i = 1; i <= 6; i++) Engine.RegisterScene("EntranceScene" + i, EntranceScene);
        Engine.RegisterScene("EntranceScene", EBEntranceScene);
        // These two backdrops are not in the Backdrops array and are registered here on their own.
        Asset<Sprite>("backdrops/wwe_anim_mock_bg_fire_burst", "wwe_anim_mock_bg_fire_burst");
        Asset<Sprite>("backdrops/dortedex_anim_mock_bg_red_x", "dortedex_anim_mock_bg_red_x");
        // Registers six text prefabs under "EB Texts/". Each is a blank, unparented Label tagged
        // SuperstarText.
        for (int i = 1; i <= 6; i++)
            Resources.Register("EB Texts/Background Text " + i, Engine.Prefab(() => Label("Background Text " + i, null, "", "SuperstarText").gameObject));
        // The foreach variable is fresh on each pass, so each prefab builder keeps its own key and
        // script type.
        foreach (var prefab in EffectPrefabs)
            Resources.Register("Effects/" + prefab.Key, Engine.Prefab(() =>
            {
                GameObject effect = Obj(prefab.Key);
                effect.AddComponent(prefab.Value);
                // The script's type name with "Effect" removed picks the Visuals entry, with two
                // renamed: SpotlightEffect becomes "Spotlights" and DistWarpEffect becomes
                // "distWarp". For example, LowSmokeEffect gives "LowSmoke", which adds smokeBottom
                // and smokeTop tagged lowSmoke.
                ShowVisuals(effect, prefab.Value.Name.Replace("Effect", "") switch
                {
                    "Spotlight" => "Spotlights", "DistWarp" => "distWarp", string name => name,
                });
                return effect;
            }));
    }

    static void ShowVisuals(GameObject parent, string effect)
    {
        // An effect with no Visuals entry gets no child images.
        if (!Visuals.ContainsKey(effect)) return;
        foreach (string visual in Visuals[effect])
        {
            // "sparks:Sparks Left" gives tag sparks and name "Sparks Left". A bare "StaticWave"
            // gives that name and no tag, since the tag is used only when there are two parts.
            string[] parts = visual.Split(':');
            GameObject go = Obj(parts[parts.Length - 1], parent, parts.Length > 1 ? parts[0] : null);
            Add<Image>(go);
            // The single flash starts at zero scale.
            if (parts[0] == "singleFlash") go.transform.localScale = new Vector3(0, 0, 0);
            // Right-hand spotlights are mirrored on x.
            if (parts[0] == "spotlight" && go.name.EndsWith("Right")) go.transform.localScale = new Vector3(-1, 1, 1);
        }
    }

    /// <summary>The backdrop, its second and flash layers and the back light, shared by both entrance scenes.</summary>
    static GameObject Backdrop()
    {
        // Only Background is tagged and returned. The other layers have no tag or parent, and
        // "Back Effects" is later found by name in both scenes.
        GameObject background = Obj("Background", null, "background");
        Add<Image>(background);
        Add<Image>(Obj("SecondBackground"));
        Add<Image>(Obj("FlashBackground"));
        GameObject backLight = Obj("Back Effects");
        Add<Image>(backLight);
        return background;
    }

    /// <summary>The pause button and menu, and the back key to MainMenu.</summary>
    static void PauseAndBack(GameObject sceneElements)
    {
        // The pause menu is given the scene's effects object as its scene elements.
        PauseMenu pause = Add<PauseMenu>(Obj("PauseMenu"), p => p.sceneElements = sceneElements);
        pause.topBar = Obj("TopBar");
        // The top bar sits at local y 900.
        pause.topBar.transform.localPosition = new Vector3(0, 900, 0);
        Button("PauseButton", pause.topBar, pause.PauseGame);
        // The pause elements start inactive. The resume button and an Animator sit on them.
        pause.pauseElements = Obj("PauseElements", null, null, false);
        Add<Animator>(pause.pauseElements);
        Button("ResumeButton", pause.pauseElements, pause.UnpauseGame);
        GameObject back = Obj("BackKey");
        // The back key object carries both AndroidBackButton, set to MainMenu, and a ChangeScene.
        Add<AndroidBackButton>(back, b => b.sceneName = "MainMenu");
        Add<ChangeScene>(back);
    }

    static void EntranceScene()
    {
        GameObject effects = Obj("EntranceEffects");
        PlayEntrance entrance = Add<PlayEntrance>(effects);
        Add<AudioSource>(effects);
        entrance.background = Backdrop();
        entrance.text = Label("RegularText", null, "", "SuperstarText").gameObject;
        // Six holders, Background1TextHolder to Background6TextHolder, each get a blank Name label
        // tagged SuperstarText.
        for (int i = 1; i <= 6; i++) Label("Name", Obj("Background" + i + "TextHolder"), "", "SuperstarText");
        foreach (EffectsPlayer.EffectType type in Enum.GetValues(typeof(EffectsPlayer.EffectType)))
        {
            // BackLight reuses "Back Effects" from Backdrop, which was built above, so that lookup
            // depends on Backdrop running first. Every other type gets a new object, such as
            // "Effect Sparks".
            GameObject player = type == EffectsPlayer.EffectType.BackLight ? GameObject.Find("Back Effects") : Obj("Effect " + type);
            Add<EffectsPlayer>(player, p => p.type = type);
            // The enum name is used as the Visuals key.
            ShowVisuals(player, type.ToString());
        }
        PauseAndBack(effects);
    }

    static void EBEntranceScene()
    {
        GameObject effects = Obj("EntranceEffects");
        EBPlaybackController controller = Add<EBPlaybackController>(effects);
        Add<AudioSource>(effects);
        controller.background = Backdrop();
        // In this layout "Back Effects" gets a BackLightEffect instead of an EffectsPlayer.
        Add<BackLightEffect>(GameObject.Find("Back Effects"));
        controller.backgroundCanvas = Obj("BackgroundCanvas").transform;
        controller.textContainer = Obj("TextContainer").transform;
        controller.effectsCanvas = Obj("EffectsCanvas").transform;
        Add<AnimatedBackgroundEffect>(Obj("AnimatedBackground"));
        Add<SecondBackgroundEffect>(Obj("SecondBackgroundEffect"));
        Add<BackgroundEffect>(Obj("BackgroundEffect"));
        GameObject filters = Obj("Filters");
        Add<FilterEffect>(filters);
        // Filters gets the three colour filter images, untagged because those entries are bare
        // names.
        ShowVisuals(filters, "Filter");
        PauseAndBack(effects);
    }
}
