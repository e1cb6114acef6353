/*
 * Register links every scene name to the method that builds it. It also registers the menu theme,
 * and through the other parts the builder and entrance resources. MainMenu builds a music object,
 * four buttons that each load a scene, and a privacy and terms panel. The panel's three page sets
 * come from Pages, which wires each set's next, previous and close buttons to its own PageManager.
 * Scene layouts that load resources depend on Register having run first.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using static Host;

/// <summary>
/// The scene layouts, as the Unity scenes hold them: objects, names, tags, components, their fields,
/// and what each button runs when tapped. Resources are blank placeholders with the names the
/// scripts load.
/// </summary>
public static partial class Scenes
{
    public static void Register()
    {
        Engine.RegisterScene("LoadingScene", LoadingScene);
        Engine.RegisterScene("MainMenu", MainMenu);
        Asset<AudioClip>("Songs/Menu Theme", "Menu Theme");
        RegisterBuilderResources();
        RegisterEntranceResources();
        Engine.RegisterScene("Superstars", Superstars);
        Engine.RegisterScene("Record", Record);
    }

    static void LoadingScene()
    {
        Obj("LoadingCamera Front");
        GameObject canvas = Obj("LoadingCanvas");
        Add<LoadScene>(canvas);
        Label("LoadingText", canvas, "LOADING");
    }

    static void MainMenu()
    {
        GameObject music = Obj("BackgroundMusic");
        // Loads the menu theme registered in Register.
        Add<AudioSource>(music, a => a.clip = (AudioClip)Resources.Load("Songs/Menu Theme", typeof(AudioClip)));
        Add<KeepMusic>(music);
        Add<DontDestroyOnLoad>(Obj("EventSystem"));

        GameObject canvas = Obj("Canvas");
        Add<ResizeText>(canvas);
        Label("Title", canvas, "ENTRANCE BUILDER").fontSize = 60;
        SceneButton("BuildButton", canvas, "BUILD", "EntranceBuilder");
        // "PLAY LAST" loads EntranceScene, the EBPlaybackController layout.
        SceneButton("PlayButton", canvas, "PLAY LAST", "EntranceScene");
        SceneButton("SuperstarsButton", canvas, "SUPERSTARS", "Superstars");
        SceneButton("VideosButton", canvas, "MY VIDEOS", "Record");

        PolicyMenu policy = Add<PolicyMenu>(Obj("PolicyMenu"));
        Label("PolicyText", Button("PolicyButton", canvas, policy.openMenu), "PRIVACY & TERMS");
        GameObject menu = policy.menu = Obj("PolicyPanel", null, null, false);
        Button("PrivacyButton", menu, policy.openPrivacy);
        Button("LicenceButton", menu, policy.openEULA);
        // The link button field holds the Button component, not the object.
        policy.linkButton = Button("LinkButton", menu, policy.openPrivacyLink).GetComponent<Button>();
        Button("CloseButton", menu, policy.closeMenu);
        policy.privacy = Obj("privacy", menu, null, false);
        policy.eula = Obj("eula", menu, null, false);
        // The iOS and Android licences are hidden children of the hidden eula object.
        policy.eulaIOS = Obj("eulaIOS", policy.eula, null, false);
        policy.eulaAndroid = Obj("eulaAndroid", policy.eula, null, false);
        policy.privacyPageManager = Pages(policy.privacy, "Privacy", 3);
        policy.eulaAndroidPageManager = Pages(policy.eulaAndroid, "AndroidLicence", 3);
        policy.eulaIOSPageManager = Pages(policy.eulaIOS, "IOSLicence", 2);
    }

    static void SceneButton(string name, GameObject parent, string text, string scene)
    {
        GameObject button = Obj(name, parent);
        ChangeScene change = Add<ChangeScene>(button);
        Add<Button>(button);
        // Each tap calls PreventCache before changing scene.
        OnTap(button, () => { change.PreventCache(); change.changeTheScene(scene); });
        Label(name + "Text", button, text);
    }

    /// <summary>
    /// Makes count hidden pages numbered from 1. For "Privacy" with 3, that gives PrivacyPage1 to
    /// PrivacyPage3 with texts "Privacy page 1" to "Privacy page 3", plus PrivacyNext,
    /// PrivacyPrevious and PrivacyClose.
    /// </summary>
    static PageManager Pages(GameObject panel, string prefix, int count)
    {
        PageManager pages = Add<PageManager>(panel, p => p.menu = panel);
        pages.pages = new GameObject[count];
        for (int i = 0; i < count; i++)
            Label("Text", (pages.pages[i] = Obj(prefix + "Page" + (i + 1), panel, null, false)), prefix + " page " + (i + 1));
        pages.buttonNext = Button(prefix + "Next", panel, pages.goToNextPage).GetComponent<Button>();
        // buttonLast is the Previous button, wired to goToLastPage.
        pages.buttonLast = Button(prefix + "Previous", panel, pages.goToLastPage).GetComponent<Button>();
        Button(prefix + "Close", panel, pages.closePages);
        return pages;
    }
}
