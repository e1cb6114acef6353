/*
 * Deactivates its own game object when the EBPlaybackController's loopSpotlights flag is off;
 * PlayEffectSequence does no work.
 */
using UnityEngine;
using System.Collections;

public class LoopingSpotlightsEffect : EBEffect
{
    public void Awake()
    {
        EBPlaybackController script = GameObject.Find("EntranceEffects").GetComponent<EBPlaybackController>();
        if (!script.loopSpotlights) {
            this.gameObject.SetActive (false);
        }
    }

    public override IEnumerator PlayEffectSequence()
    {
        yield return null;
    }
}
