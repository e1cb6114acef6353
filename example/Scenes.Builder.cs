/*
 * Builds the EntranceBuilder scene and registers its resources. An EnteranceBuilder on
 * EntranceSelections gets its top text, navigation buttons and four content panels: backgrounds,
 * effects, music and fonts. Each choice object is wired to its own SelectThis through OnTap.
 * RegisterBuilderResources registers a blank asset for each name in Backdrops, Songs and Fonts,
 * and the scene uses the same names for its choice objects, so those arrays link the assets to the
 * panels. The font panel is a draggable carousel whose drag and arrow buttons all go to one
 * TextSelectionWrap.
 */
using UnityEngine;
using UnityEngine.UI;
using static Host;

public static partial class Scenes
{
    /// <summary>
    /// Each name is both an object name in backgroundContent and a sprite path under backdrops/, so
    /// a new entry gets both.
    /// </summary>
    public static readonly string[] Backdrops =
    {
        "dortedex_anim_mock_bg_blue_wave", "dortedex_anim_mock_bg_fire_burst", "dortedex_anim_mock_bg_green_x",
        "dortedex_anim_mock_bg_ice", "dortedex_anim_mock_bg_red_circle", "merican_flag_1_0001",
    };
    public static readonly string[] Songs = { "Glorious Domination", "Burn It Down", "The Game" };
    public static readonly string[] Fonts = { "Bradley Gratis", "Castle Dracustein", "Docker Three", "LeagueSpartan-Bold", "Mostwasted", "square_sans_serif_7" };

    static void RegisterBuilderResources()
    {
        Engine.RegisterScene("EntranceBuilder", EntranceBuilder);
        foreach (string backdrop in Backdrops) Asset<Sprite>("backdrops/" + backdrop, backdrop);
        foreach (string song in Songs) Asset<AudioClip>("Songs/" + song, song);
        foreach (string font in Fonts) Asset<Font>("Fonts/" + font, font);
    }

    static void EntranceBuilder()
    {
        GameObject selections = Obj("EntranceSelections");
        EnteranceBuilder builder = Add<EnteranceBuilder>(selections);
        Add<AndroidBackButton>(selections, b => b.sceneName = "Back");

        builder.TopText = Label("TopText", selections, "SELECT BACKGROUND").gameObject;
        Label("TextFront", builder.TopText, "SELECT BACKGROUND");
        builder.nextButton = Button("Next", selections, () => builder.changeContent(true));
        // Next starts non-interactable, so tapping it reports "tap: Next is off" until something
        // enables it.
        builder.nextButton.GetComponent<Button>().interactable = false;
        // Previous and Play start inactive.
        builder.previousButton = Button("Previous", selections, () => builder.changeContent(false), false);
        // Menu is registered with a null handler first. OnTap replaces it once its ChangeScene
        // exists.
        builder.MenuButton = Button("Menu", selections, null);
        ChangeScene menu = Add<ChangeScene>(builder.MenuButton);
        OnTap(builder.MenuButton, () => menu.changeTheScene("MainMenu"));
        builder.playButton = Button("Play", selections, builder.playBuiltEntrance, false);
        builder.backImage = Obj("backImage", selections, null, false);
        Add<Image>(builder.backImage);
        for (int i = 1; i <= 3; i++) Obj("Shadow" + i, selections);
        Add<AudioSource>(Obj("SelectedMusic", selections));

        builder.backgroundContent = Obj("backgroundContent", selections);
        foreach (string backdrop in Backdrops)
        {
            // Each backdrop object is tagged backgroundButton and carries its backdrop name. The
            // lambda captures the foreach variable, which is fresh on each pass.
            SelectBackground choice = Add<SelectBackground>(Obj(backdrop, builder.backgroundContent, "backgroundButton"), c => c.backgroundName = backdrop);
            OnTap(choice.gameObject, choice.SelectThis);
        }
        builder.effectContent = Obj("effectContent", selections);
        for (int i = 1; i <= 6; i++)
        {
            // The setter reads c.name, which is the object's name "effect1" to "effect6", so the
            // effect names follow the loop counter.
            SelectEffect choice = Add<SelectEffect>(Obj("effect" + i, builder.effectContent, "effectButton"), c => c.effectName = c.name);
            OnTap(choice.gameObject, choice.SelectThis);
        }
        builder.musicContent = Obj("musicContent", selections);
        foreach (string song in Songs)
        {
            SelectMusic choice = Add<SelectMusic>(Obj(song, builder.musicContent, "musicButton"), c => c.musicName = song);
            OnTap(choice.gameObject, choice.SelectThis);
        }

        builder.fontContent = Obj("fontContent", selections);
        TextSelectionWrap wrap = Add<TextSelectionWrap>(builder.fontContent);
        // Host.Drag calls this with true and then false, which starts and then finishes the wrap's
        // drag.
        Draggable(builder.fontContent, down => { if (down) wrap.startDrag(); else wrap.finishDrag(); });
        foreach (string font in Fonts)
        {
            GameObject field = Obj(font, builder.fontContent);
            Text text = Label("Text", field, "");
            // Loads the blank font registered in RegisterBuilderResources, so registration must
            // have run before the scene is built.
            text.font = (Font)Resources.Load("Fonts/" + font, typeof(Font));
            // No tap handler is registered for the font objects, so Host.Tap falls through to
            // activating this InputField.
            Add<InputField>(field, f => f.textComponent = text);
            Add<FontButton>(field);
        }
        Button("FontLeft", builder.fontContent, () => wrap.scrollFonts(false));
        Button("FontRight", builder.fontContent, () => wrap.scrollFonts(true));
    }
}
