/*
 * Shows one colour filter on a repeating timer and deactivates the other filters. The filter is
 * chosen from flags on the EBPlaybackController found on the EntranceEffects object.
 */
using UnityEngine;
using System.Collections;

public class FilterEffect : EBEffect
{
    GameObject filter;

    public void Awake()
    {
        EBPlaybackController script = GameObject.Find("EntranceEffects").GetComponent<EBPlaybackController>();
        // Green wins over blue, and blue over purple, when several flags are set. With none set,
        // all three filters are hidden, no coroutine starts and filter stays unassigned.
        if (script.greenFilterOn) {
            this.filter = GameObject.Find ("GreenColorFilter");
            GameObject.Find ("BlueColorFilter").SetActive (false);
            GameObject.Find ("PurpleColorFilter").SetActive (false);
            StartCoroutine (PlayEffectSequence ());
        } else if (script.blueFilterOn) {
            this.filter = GameObject.Find ("BlueColorFilter");
            GameObject.Find ("GreenColorFilter").SetActive (false);
            GameObject.Find ("PurpleColorFilter").SetActive (false);
            StartCoroutine(PlayEffectSequence());

        } else if (script.purpleFilterOn) {
            this.filter = GameObject.Find ("PurpleColorFilter");
            GameObject.Find ("GreenColorFilter").SetActive (false);
            GameObject.Find ("BlueColorFilter").SetActive (false);
            StartCoroutine (PlayEffectSequence ());

        } else {
            GameObject.Find ("GreenColorFilter").SetActive (false);
            GameObject.Find ("BlueColorFilter").SetActive (false);
            GameObject.Find("PurpleColorFilter").SetActive (false);
        }
    }

    /// <summary>
    /// Each pass hides the filter for 2 s, shows it for 6 s and hides it for 2 s before restarting,
    /// a 10-second cycle.
    /// </summary>
    public override IEnumerator PlayEffectSequence()
    {
        this.filter.SetActive(false);

        yield return new WaitForSeconds(2);
        this.filter.SetActive(true);

        yield return new WaitForSeconds(6);
        this.filter.SetActive(false);

        yield return new WaitForSeconds(2);
        StartCoroutine(PlayEffectSequence());
    }
}
