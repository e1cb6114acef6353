/*
 * Drives the entrance builder through Host steps (tap, type, wait, key, drag). It checks the four
 * steps, the choices saved to PlayerPrefs, the scene picked for each backdrop and the font
 * carousel.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EntranceBuilderTests : GameTest
{
    EnteranceBuilder Builder { get { return Get<EnteranceBuilder>("EntranceSelections"); } }

    [Fact]
    public void FourStepsToPlaySaveTheChoicesAndLoadTheBackdropsScene()
    {
        Load("EntranceBuilder");
        // Three Next taps pass the backdrop, effect and song steps, so the top text then names the
        // text step.
        Steps("tap:dortedex_anim_mock_bg_ice", "tap:Next", "tap:effect2", "tap:Next", "tap:Burn It Down", "tap:Next");
        Assert.Equal("SET UP TEXT", Get<Text>("TopText").text);
        Steps("tap:Bradley Gratis", "type:Hulk", "tap:Play", "wait:1");
        Assert.Equal("Burn It Down", PlayerPrefs.GetString("SongSelected"));
        Assert.Equal("dortedex_anim_mock_bg_ice", PlayerPrefs.GetString("backgroundSelected"));
        Assert.Equal("effect2", PlayerPrefs.GetString("effectSelected"));
        Assert.Equal("Bradley Gratis (UnityEngine.Font)", PlayerPrefs.GetString("fontSelected"));
        Assert.Equal("Hulk", PlayerPrefs.GetString("finalText"));
        Assert.Equal("EntranceScene6", PlayerPrefs.GetString("LevelToLoad"));
        // LoadingScene is loaded and EntranceScene6, the saved LevelToLoad, is added.
        Assert.Contains("scene loaded: LoadingScene", heard);
        Assert.Contains("scene added: EntranceScene6", heard);
    }

    [Fact]
    public void NextStaysOffUntilTheStepHasAChoiceAndBackGoesAStepBack()
    {
        Load("EntranceBuilder");
        Button next = Get<Button>("Next");
        // On each of the first three steps, Next is off after half a second, a tap on it only
        // reports that it is off, and picking a choice turns it on.
        foreach (string choice in new[] { "dortedex_anim_mock_bg_ice", "effect3", "The Game" })
        {
            Steps("wait:0.5");
            Assert.False(next.interactable);
            Steps("tap:Next");
            Assert.Contains("is off", heard.Last());
            Steps("tap:" + choice);
            Assert.True(next.interactable);
            Steps("tap:Next");
        }
        // stepOn counts from 0, so three Next taps leave it at 3. Previous and the back key then
        // bring it to 1, the effect step, which still holds its choice.
        Assert.Equal(3, Builder.stepOn);
        Steps("tap:Previous", "key:back", "wait:0.1");
        Assert.Equal(1, Builder.stepOn);
        Assert.Equal("SELECT EFFECT", Get<Text>("TopText").text);
        Assert.True(next.interactable);
    }

    [Fact]
    public void ChoosingAnotherShrinksTheFirstAndRetappingASongDoesNotRestartIt()
    {
        Load("MainMenu");
        Steps("tap:BuildButton", "wait:1");
        // Picking a second item puts the first back to scale 1 and enlarges the new one to 1.15.
        Steps("tap:dortedex_anim_mock_bg_ice", "tap:merican_flag_1_0001");
        Assert.Equal(1f, Find("dortedex_anim_mock_bg_ice").transform.localScale.x);
        Assert.Equal(1.15f, Find("merican_flag_1_0001").transform.localScale.x);
        Steps("tap:Next", "tap:effect1", "tap:effect4");
        Assert.Equal(1f, Find("effect1").transform.localScale.x);
        Assert.Equal(1.15f, Find("effect4").transform.localScale.x);
        Steps("tap:Next", "tap:The Game", "tap:Burn It Down", "tap:Burn It Down");
        Assert.Equal(1f, Find("The Game").transform.localScale.x);
        // The second tap on Burn It Down must not start it again, so its play report is heard
        // once.
        Assert.Equal(1, heard.Count(l => l == "EntranceSelections/SelectedMusic: playing Burn It Down"));
        Assert.False(Find("BackgroundMusic").GetComponent<AudioSource>().isPlaying);
        Assert.Equal("Burn It Down", Builder.musicSelection);
    }

    [Fact]
    public void AnEmptyNameBecomesSuperstar()
    {
        Load("EntranceBuilder");
        Builder.SelectTheFont(null, "");
        Assert.Equal("Superstar", Builder.finalText);
    }

    [Fact]
    public void EachKnownBackdropHasItsSceneAndAnyOtherTheDefault()
    {
        Load("EntranceBuilder");
        // Set directly because no step picks a font here.
        Builder.fontSelection = (Font)Resources.Load("Fonts/Mostwasted", typeof(Font));
        // Pairs with backdrops by index. The appended red_x stands for any other backdrop and
        // expects the plain EntranceScene.
        string[] scenes = { "EntranceScene1", "EntranceScene2", "EntranceScene3", "EntranceScene6", "EntranceScene5", "EntranceScene4", "EntranceScene" };
        string[] backdrops = Scenes.Backdrops.Append("dortedex_anim_mock_bg_red_x").ToArray();
        for (int i = 0; i < backdrops.Length; i++)
        {
            Builder.backgroundSelection = backdrops[i];
            Builder.playBuiltEntrance();
            Assert.Equal(scenes[i], PlayerPrefs.GetString("LevelToLoad"));
        }
    }

    [Fact]
    public void FontArrowsWrapAtBothEndsAndALetGoDragSnapsTheNearestFont()
    {
        Load("EntranceBuilder");
        Steps("tap:dortedex_anim_mock_bg_ice", "tap:Next", "tap:effect1", "tap:Next", "tap:The Game", "tap:Next");
        Assert.Equal(0f, Find("Bradley Gratis").transform.localPosition.x);
        Steps("tap:FontLeft", "wait:1");
        Assert.Equal(0f, Find("square_sans_serif_7").transform.localPosition.x);
        Assert.Equal("square_sans_serif_7", Builder.fontSelection.name);
        // A left tap from Bradley Gratis reached square_sans_serif_7, and two right taps from
        // there reach Castle Dracustein, so the row wraps both ways.
        Steps("tap:FontRight", "wait:1", "tap:FontRight", "wait:1");
        Assert.Equal(0f, Find("Castle Dracustein").transform.localPosition.x);

        // After the drag is let go, exactly one font must sit at x 0 and every font at a multiple
        // of 600, so the row has snapped to a slot and the selection has moved.
        Steps("drag:fontContent:-700", "wait:2");
        float[] xs = Scenes.Fonts.Select(f => Find(f).transform.localPosition.x).ToArray();
        Assert.Single(xs, x => x == 0f);
        Assert.All(xs, x => Assert.Equal(0f, x % 600f));
        Assert.NotEqual("Castle Dracustein", Builder.fontSelection.name);
    }
}
