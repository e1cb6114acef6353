/*
 * Loops the fire line: it is hidden for the first 2.9 s of each 10-second pass and shown for the
 * rest.
 */
using UnityEngine;
using System.Collections;

public class FireLineEffect : EBEffect
{
    GameObject firelineAndGlow;

    public void Awake()
    {
        this.firelineAndGlow = GameObject.Find("Fireline");

        StartCoroutine(PlayEffectSequence());
    }

    public override IEnumerator PlayEffectSequence()
    {
        this.firelineAndGlow.SetActive(false);

        yield return new WaitForSeconds(2.9f);
        this.firelineAndGlow.SetActive(true);

        yield return new WaitForSeconds(5.1f);
        this.firelineAndGlow.SetActive(false);
        // Turning the object off and on in the same frame runs its components' OnDisable and
        // OnEnable, restarting it while it stays visible.
        this.firelineAndGlow.SetActive(true);

        yield return new WaitForSeconds(2);
        StartCoroutine(PlayEffectSequence());
    }
}
