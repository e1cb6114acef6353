/*
 * Flashes the object tagged singleFlash by scaling it between 300 and 0 instead of toggling it.
 * One of two timings is picked from the EBPlaybackController flags, and this object is deactivated
 * when single flash is off.
 */
using UnityEngine;
using System.Collections;

public class FlashEffect : EBEffect
{
    GameObject flash;

    public void Awake()
    {
        EBPlaybackController script = GameObject.Find("EntranceEffects").GetComponent<EBPlaybackController>();
        if (script.singleFlashOn && script.lightningOn)
        {
            this.flash = GameObject.FindGameObjectWithTag("singleFlash");

            StartCoroutine(LightningFlashFilter());
        } 
        else if (script.singleFlashOn) {
            this.flash = GameObject.FindGameObjectWithTag("singleFlash");

            StartCoroutine(Flash());
        } else {
            this.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Does no work here; the flash timing runs in LightningFlashFilter or Flash, which Awake
    /// starts.
    /// </summary>
    public override IEnumerator PlayEffectSequence()
    {
        yield return null;
    }

    IEnumerator LightningFlashFilter()
    {       
        // Flashes of 0.1 s fall at 2.0 s and 7.1 s, and the restart comes at 10.0 s.
        yield return new WaitForSeconds(2);        
        this.flash.transform.localScale = new Vector3(300, 300, 300);

        yield return new WaitForSeconds(0.1f);
        this.flash.transform.localScale = new Vector3(0, 0, 0);

        yield return new WaitForSeconds(5);
        this.flash.transform.localScale = new Vector3(300, 300, 300);

        yield return new WaitForSeconds(0.1f);
        this.flash.transform.localScale = new Vector3(0, 0, 0);

        yield return new WaitForSeconds(2.8f);
        StartCoroutine(LightningFlashFilter());
    }

    IEnumerator Flash()
    {
        // A 0.2 s flash followed by 5 s at zero scale gives a 5.2-second cycle.
        this.flash.transform.localScale = new Vector3(300, 300, 300);

        yield return new WaitForSeconds(0.2f);
        this.flash.transform.localScale = new Vector3(0, 0, 0);

        yield return new WaitForSeconds(5);
        StartCoroutine(Flash());
    }
}
