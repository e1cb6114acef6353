/*
 * Pulses every active object tagged steam on a repeating 11.5-second pass.
 */
using UnityEngine;
using System.Collections;

public class SteamEffect : EBEffect
{
    GameObject[] steam;

    public void Awake()
    {
        // Only active tagged objects are found, so steam hidden before Awake is left out of the
        // loop.
        this.steam = GameObject.FindGameObjectsWithTag("steam");

        StartCoroutine(PlayEffectSequence());
    }

    public override IEnumerator PlayEffectSequence()
    {
        // Timeline: hidden until 1 s, shown 1 to 3 s, hidden until 4.5 s, shown 4.5 to 7 s, hidden
        // until 8.5 s, shown 8.5 to 11.5 s; the restart hides them again at 11.5 s.
        for (int i = 0; i < this.steam.Length; i++)
            this.steam[i].SetActive(false);

        yield return new WaitForSeconds(1);
        for (int i = 0; i < this.steam.Length; i++)
            this.steam[i].SetActive(true);

        yield return new WaitForSeconds(2);
        for (int i = 0; i < this.steam.Length; i++)
            this.steam[i].SetActive(false);

        yield return new WaitForSeconds(1.5f);
        for (int i = 0; i < this.steam.Length; i++)
            this.steam[i].SetActive(true);

        yield return new WaitForSeconds(2.5f);
        for (int i = 0; i < this.steam.Length; i++)
            this.steam[i].SetActive(false);

        yield return new WaitForSeconds(1.5f);
        for (int i = 0; i < this.steam.Length; i++)
            this.steam[i].SetActive(true);

        yield return new WaitForSeconds(3);
        StartCoroutine(PlayEffectSequence());
    }
}
