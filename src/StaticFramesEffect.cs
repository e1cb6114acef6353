/*
 * Flashes two overlay frames on a 10-second loop.
 */
using UnityEngine;
using System.Collections;

public class StaticFramesEffect : EBEffect
{
    GameObject[] staticFrames; //first: no signal frame, second: distortion frame

    public void Awake()
    {
        // Slots 0 and 1 are overwritten by name so each index keeps its meaning; at least two
        // active objects must carry the tag.
        this.staticFrames = GameObject.FindGameObjectsWithTag("staticFrames");
        this.staticFrames[0] = GameObject.Find("NoSignal");
        this.staticFrames[1] = GameObject.Find("Distortion1");

        for (int i = 0; i < this.staticFrames.Length; i++)
            this.staticFrames[i].SetActive(false);

        StartCoroutine(PlayEffectSequence());
    }

    public override IEnumerator PlayEffectSequence()
    {
        // Timeline: slot 0 shows from 3.2 to 3.4 s and from 6.5 to 6.7 s, slot 1 shows from 9.5 to
        // 9.8 s, and the pass restarts at 10.0 s.
        yield return new WaitForSeconds(3.2f);
        this.staticFrames[0].SetActive(true);
        yield return new WaitForSeconds(0.2f);
        this.staticFrames[0].SetActive(false);

        yield return new WaitForSeconds(3.1f);
        this.staticFrames[0].SetActive(true);
        yield return new WaitForSeconds(0.2f);
        this.staticFrames[0].SetActive(false);

        yield return new WaitForSeconds(2.8f);
        this.staticFrames[1].SetActive(true);
        yield return new WaitForSeconds(0.3f);
        this.staticFrames[1].SetActive(false);
        yield return new WaitForSeconds(0.2f);

        for (int i = 0; i < this.staticFrames.Length; i++)
            this.staticFrames[i].SetActive(false);

        StartCoroutine(PlayEffectSequence());
    }
}
