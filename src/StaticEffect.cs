/*
 * Loops the StaticWave object on a 6-second cycle: shown for 3 s, hidden for 3 s, then the pass
 * restarts.
 */
using UnityEngine;
using System.Collections;

public class StaticEffect : EBEffect
{
    GameObject staticWave;

    public void Awake()
    {
        this.staticWave = GameObject.Find("StaticWave");

        StartCoroutine(PlayEffectSequence());
    }

    public override IEnumerator PlayEffectSequence()
    {
        this.staticWave.SetActive(true);

        yield return new WaitForSeconds(3);
        this.staticWave.SetActive(false);

        yield return new WaitForSeconds(3);
        StartCoroutine(PlayEffectSequence());
    }
}
