/*
 * Builds the Superstars scene. A carousel holds one object per name in Wrestlers under a root with
 * a ResizeWrap, moved by drag steps through Draggable and by the two arrow buttons. Each entry
 * gets a Wrestler with normal and selected sprites and a video address built from its name. The
 * play button carries PlayVideo and CheckConnection, which share the hidden no-connection notice.
 */
using UnityEngine;
using UnityEngine.UI;
using static Host;

public static partial class Scenes
{
    /// <summary>
    /// Each name becomes an object name tagged wrestler. Spaces are dropped only in the video file
    /// name, so a two-word name gives one joined word before ".mp4".
    /// </summary>
    public static readonly string[] Wrestlers =
    {
        "JohnCena", "Bryan", "Roman", "HHH", "Dean", "Kane", "Warrior", "Taker", "Seth", "Orton", "Batista",
        "Rusev", "Uso Brothers", "Sting", "Paige", "Bella Sisters", "Dolph", "Ric", "Miz", "Bret", "Goldust", "Stardust",
    };

    static void Superstars()
    {
        GameObject root = Obj("Superstars");
        Add<Animator>(root);
        ResizeWrap wrap = Add<ResizeWrap>(root);
        Draggable(root, down => { if (down) wrap.startDrag(); else wrap.finishDrag(); });
        foreach (string name in Wrestlers)
        {
            GameObject wrestler = Obj(name, root, "wrestler");
            Wrestler w = Add<Wrestler>(wrestler, x =>
            {
                x.normalState = new Sprite { name = name + " normal" };
                x.selectedState = new Sprite { name = name + " selected" };
                x.mp4Video = "http://videos.example/" + name.Replace(" ", "") + ".mp4";
            });
            // The setter above has already filled normalState, so the image starts with the normal
            // sprite.
            Add<Image>(wrestler, i => i.sprite = w.normalState);
            Obj("nameGlow", wrestler, null, false);
            Label("TextFront", wrestler, name);
            Label("Text", wrestler, name);
        }
        wrap.Fireworks = Obj("Fireworks");
        Add<SpriteRenderer>(wrap.Fireworks);
        for (int i = 1; i <= 3; i++) Add<SpriteRenderer>(Obj("Firework" + i, wrap.Fireworks));
        wrap.frontGlow = Obj("FrontGlow");

        // The notice starts hidden, and its close button calls
        // CheckConnection.TurnOffNotification.
        GameObject notice = Obj("NoConnection", null, null, false);
        Label("NoConnectionText", notice, "NO INTERNET CONNECTION");
        GameObject play = wrap.playButton = Button("PlayButton", null, null);
        PlayVideo video = Add<PlayVideo>(play, p => { p.SuperstarHolder = root; p.connectionNotification = notice; });
        OnTap(play, video.playVideoOnDevice);
        CheckConnection check = Add<CheckConnection>(play, c => { c.playButton = play; c.noConnect = notice; c.pingAddress = "127.0.0.1"; });
        Button("NoConnectionClose", notice, check.TurnOffNotification);

        Add<Animator>(Obj("Background"));
        Button("LeftArrow", null, () => wrap.scrollWrestlers(false));
        Button("RightArrow", null, () => wrap.scrollWrestlers(true));
        GameObject back = Button("BackButton", null, null);
        ChangeScene change = Add<ChangeScene>(back);
        // This button calls menuChangeScene, while the back key below relies on its
        // AndroidBackButton set to MainMenu.
        OnTap(back, () => change.menuChangeScene("MainMenu"));
        GameObject key = Obj("BackKey");
        Add<AndroidBackButton>(key, b => b.sceneName = "MainMenu");
        Add<ChangeScene>(key);
    }
}
