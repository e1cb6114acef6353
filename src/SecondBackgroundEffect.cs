/*
 * Swaps in a second backdrop when the EBPlaybackController's secondBackground flag is set. It
 * hides Background and loads a sprite from Resources into SecondBackground's Image; otherwise it
 * hides SecondBackground.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SecondBackgroundEffect : EBEffect
{
    private GameObject background;

    public void Awake()
    {
        EBPlaybackController script = GameObject.Find("EntranceEffects").GetComponent<EBPlaybackController>();

        if (script.secondBackground) {
            GameObject secondBackground = GameObject.Find("SecondBackground");
            GameObject.Find("Background").SetActive (false);
            this.background = GameObject.Find ("FlashBackground");
            // Resources.Load returns null when no asset exists at that path, and the cast gives
            // null for a non-sprite; either way the sprite is set to null.
            secondBackground.GetComponent<Image> ().sprite = Resources.Load ("backdrops/dortedex_anim_mock_bg_red_x", typeof(Sprite)) as Sprite;

        } else {
            GameObject.Find("SecondBackground").SetActive (false);
        }
    }

    public override IEnumerator PlayEffectSequence()
    {
        yield return null;
    }
}
