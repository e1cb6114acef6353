/*
 * Loops four lightning objects, fetched by tag and then fixed to named slots, through a 10-second
 * pass that restarts itself.
 */
using UnityEngine;
using System.Collections;

public class LightningEffect : EBEffect
{
    GameObject[] lightning;

    public void Awake()
    {
        // Slots 0 to 3 are overwritten by name so each index keeps its meaning; the tag must match
        // at least four active objects.
        this.lightning = GameObject.FindGameObjectsWithTag("lightning");
        this.lightning[0] = GameObject.Find("LightningTop");
        this.lightning[1] = GameObject.Find("LightningBottom");
        this.lightning[2] = GameObject.Find("LightningLongRight");
        this.lightning[3] = GameObject.Find("LightningLongLeft");

        for (int i = 0; i < this.lightning.Length; i++)
            this.lightning[i].SetActive(false);

        StartCoroutine(PlayEffectSequence());
    }

    public override IEnumerator PlayEffectSequence()
    {
        // Timeline: top and bottom at 2 s, long right at 6.85 s, long left with long right hidden
        // at 7.35 s, long right again at 7.65 s, all hidden at 10 s.
        yield return new WaitForSeconds(2);
        this.lightning[0].SetActive(true);
        this.lightning[1].SetActive(true);

        yield return new WaitForSeconds(4.85f);
        this.lightning[2].SetActive(true);

        yield return new WaitForSeconds(0.5f);
        this.lightning[3].SetActive(true);
        this.lightning[2].SetActive(false);

        yield return new WaitForSeconds(0.3f);
        this.lightning[2].SetActive(true);

        yield return new WaitForSeconds(2.35f);
        for (int i = 0; i < this.lightning.Length; i++)
            this.lightning[i].SetActive(false);

        StartCoroutine(PlayEffectSequence());
    }
}
