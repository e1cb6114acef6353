/*
 * Loops two spark objects through a 10-second pass of bursts and alternating re-triggers.
 */
using UnityEngine;
using System.Collections;

public class SparkImpactEffect : EBEffect
{
    GameObject[] sparks;

    public void Awake()
    {
        this.sparks = GameObject.FindGameObjectsWithTag("sparkImpact");
        this.sparks[0] = GameObject.Find("Sparks1");
        this.sparks[1] = GameObject.Find("Sparks2");

        for(int i = 0; i < this.sparks.Length; i++)
            this.sparks[i].SetActive(false);

        StartCoroutine(PlayEffectSequence());
    }

    public override IEnumerator PlayEffectSequence()
    {
        yield return new WaitForSeconds(2);
        this.sparks[0].SetActive(true);
        this.sparks[1].SetActive(true);

        yield return new WaitForSeconds(5);
        // At 7 s both are turned off and slot 1 goes straight back on in the same frame,
        // re-triggering it. Slot 0 shows and slot 1 hides at 7.5 s, slot 1 returns at 7.8 s, and
        // both hide at 10 s.
        this.sparks[1].SetActive(false);
        this.sparks[0].SetActive(false);

        this.sparks[1].SetActive(true);
        yield return new WaitForSeconds(0.5f);
        this.sparks[0].SetActive(true);
        this.sparks[1].SetActive(false);

        yield return new WaitForSeconds(0.3f);
        this.sparks[1].SetActive(true);

        yield return new WaitForSeconds(2.2f);
        for (int i = 0; i < this.sparks.Length; i++)
            this.sparks[i].SetActive(false);

        StartCoroutine(PlayEffectSequence());
    }
}
