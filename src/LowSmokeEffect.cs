/*
 * Keeps two smoke objects running and re-triggers them every 5 seconds.
 */
using UnityEngine;
using System.Collections;

public class LowSmokeEffect : EBEffect
{
    GameObject[] lowSmoke;

    public void Awake()
    {
        this.lowSmoke = GameObject.FindGameObjectsWithTag("lowSmoke");
        this.lowSmoke[0] = GameObject.Find("smokeBottom");
        this.lowSmoke[1] = GameObject.Find("smokeTop");

        for (int i = 0; i < this.lowSmoke.Length; i++)
            this.lowSmoke[i].SetActive(false);

        StartCoroutine(PlayEffectSequence());
    }

    public override IEnumerator PlayEffectSequence()
    {
        this.lowSmoke[0].SetActive(true);
        this.lowSmoke[1].SetActive(true);

        yield return new WaitForSeconds(5);
        this.lowSmoke[0].SetActive(false);
        this.lowSmoke[1].SetActive(false);

        // Turning both off and on in one frame restarts their components while they stay visible.
        this.lowSmoke[0].SetActive(true);
        this.lowSmoke[1].SetActive(true);

        yield return new WaitForSeconds(5);
        for (int i = 0; i < this.lowSmoke.Length; i++)
            this.lowSmoke[i].SetActive(false);

        // After the all-off loop, the restarted pass turns both back on within this frame, so the
        // smoke never shows a hidden gap.
        StartCoroutine(PlayEffectSequence());
    }
}
