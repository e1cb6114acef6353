/*
 * Toggles every active object tagged sparks. Each 2-second pass ends by hiding them, and the
 * restarted pass shows them again within the same frame, so they only re-trigger.
 */
using UnityEngine;
using System.Collections;

public class SparksEffect : EBEffect
{
    GameObject[] sparks;

	public void Awake ()
    {
        this.sparks = GameObject.FindGameObjectsWithTag("sparks");

        StartCoroutine(PlayEffectSequence());
    }

    public override IEnumerator PlayEffectSequence()
    {
        for (int i = 0; i < this.sparks.Length; i++)
            this.sparks[i].SetActive(true);

        yield return new WaitForSeconds(2);

        for (int i = 0; i < this.sparks.Length; i++)
            this.sparks[i].SetActive(false);

        StartCoroutine(PlayEffectSequence());
    }
}
