/*
 * Tests the wrestler carousel: arrow taps, dragging, snapping, selection sprites and playing the
 * centred wrestler's video. The centred wrestler is the one whose local x is exactly 0, and the
 * resize wrap's superstarUrl follows it. The last test shows that mobile data, or a ping with no
 * answer, makes play show a notice instead of a video.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SuperstarsTests : GameTest
{
    static ResizeWrap Wrap { get { return Get<ResizeWrap>("Superstars"); } }
    /// <summary>
    /// Single throws unless exactly one wrestler sits at x 0, so it also checks that snapping has
    /// finished.
    /// </summary>
    static string Centred() { return Scenes.Wrestlers.Single(w => Find(w).transform.localPosition.x == 0); }

    [Fact]
    public void ScrollingToAWrestlerAndPlayingShowsItsVideo()
    {
        Load("Superstars");
        Steps("wait:1", "tap:PlayButton", "wait:0.5");
        Assert.Contains("movie played: http://videos.example/JohnCena.mp4", heard);
        Steps("tap:RightArrow", "wait:1", "tap:PlayButton", "wait:0.5");
        Assert.Equal("Bryan", Centred());
        Assert.Contains("movie played: http://videos.example/Bryan.mp4", heard);
    }

    [Fact]
    public void ArrowsWrapAtBothEndsAndOnlyTheCentredOneIsHighlighted()
    {
        Load("Superstars");
        // Going left from the starting wrestler wraps round to the other end of the list.
        Steps("tap:LeftArrow", "wait:1");
        Assert.Equal("Stardust", Centred());
        Wrestler stardust = Get<Wrestler>("Stardust"), cena = Get<Wrestler>("JohnCena");
        Assert.Same(stardust.selectedState, Get<Image>("Stardust").sprite);
        Assert.Same(cena.normalState, Get<Image>("JohnCena").sprite);
        // Only the centred wrestler has isSelected set and shows its selected sprite, while the
        // others show their normal sprite.
        Assert.Equal(new[] { "Stardust" }, Scenes.Wrestlers.Where(w => Get<Wrestler>(w).isSelected).ToArray());
        Assert.EndsWith("Stardust.mp4", Wrap.superstarUrl);
        Steps("tap:RightArrow", "wait:1");
        Assert.Equal("JohnCena", Centred());
        Assert.Same(stardust.normalState, Get<Image>("Stardust").sprite);
    }

    [Fact]
    public void ADragLetGoSlowsAndSnapsAndAWrestlerPassingWhileDraggingIsNotChosen()
    {
        Load("Superstars");
        Input.mousePosition = new Vector3(500, 900, 0);
        Wrap.startDrag();
        string url = Wrap.superstarUrl;
        // During the drag the URL never changes. A wrestler passing the centre only has its
        // selected sprite logged, without isSelected being set.
        for (int i = 0; i < 30; i++)
        {
            Input.mousePosition = new Vector3(Input.mousePosition.x - 15, 900, 0);
            Engine.Step();
            Assert.Equal(url, Wrap.superstarUrl);
        }
        Assert.Contains("Superstars/Bryan: sprite Bryan selected", heard);
        Assert.False(Get<Wrestler>("Bryan").isSelected);
        Wrap.finishDrag();
        Engine.Step();
        // Right after release the carousel is still moving. Two seconds later every position is a
        // whole multiple of Screen.width / 4.2 to three places, and the URL matches the centred
        // wrestler.
        Assert.NotEqual(0f, Find(Scenes.Wrestlers[0]).transform.localPosition.x);
        Steps("wait:2");
        string centred = Centred();
        float spacing = Screen.width / 4.2f;
        Assert.All(Scenes.Wrestlers, w => Assert.Equal(System.Math.Round(Find(w).transform.localPosition.x / spacing), Find(w).transform.localPosition.x / spacing, 3));
        Assert.EndsWith(centred + ".mp4", Wrap.superstarUrl);
        Assert.Equal("Roman", centred);

        // A zero-length drag keeps the same wrestler centred, with its glow present and the
        // fireworks fully opaque.
        Steps("drag:Superstars:0");
        Assert.Equal("Roman", Centred());
        Assert.NotNull(Find("FrontGlow"));
        Assert.Equal(1f, Get<SpriteRenderer>("Fireworks").color.a);
    }

    [Fact]
    public void MobileDataOrAnUnansweredPingCountsAsNoConnectionAndPlayThenShowsTheNotice()
    {
        Steps("device:mobile");
        Load("Superstars");
        Assert.True(Find("NoConnection").activeSelf);
        Assert.False(Get<PlayVideo>("PlayButton").isConnected);
        Assert.False(Get<Button>("PlayButton").interactable);

        // With wifi but no ping answer, the notice appears between 1.9 and 2.1 seconds after
        // loading.
        Steps("device:wifi", "device:no-ping-answer");
        Engine.LoadScene("Superstars");
        Engine.Play(1.9f);
        Assert.Null(Find("NoConnection"));
        Engine.Play(0.2f);
        Assert.NotNull(Find("NoConnection"));
        Steps("tap:NoConnectionClose");
        Assert.Null(Find("NoConnection"));
        // After the notice is closed, playing brings it back within 0.3 seconds and no movie
        // plays.
        Get<PlayVideo>("PlayButton").playVideoOnDevice();
        Engine.Play(0.3f);
        Assert.NotNull(Find("NoConnection"));
        Assert.DoesNotContain(heard, l => l.StartsWith("movie played"));
    }
}
