/*
 * Runs one of two laser loops chosen from the EBPlaybackController flags. With steamSequenceBack
 * set, it runs a pink pair and a yellow centre laser; otherwise it runs two green and two red
 * lasers and deactivates the pink and yellow ones. Nothing starts when laserCornerOn is off, and
 * each loop lasts 10 seconds and restarts itself.
 */
using UnityEngine;
using System.Collections;

public class LasersEffect : EBEffect
{
    GameObject[] lasers;

    public void Awake()
    {
        EBPlaybackController script = GameObject.Find("EntranceEffects").GetComponent<EBPlaybackController>();
        // The two conditions exclude each other, so at most one loop starts.
        if (script.laserCornerOn && script.steamSequenceBack) {
            this.lasers = GameObject.FindGameObjectsWithTag ("pinklaser");
            //0 and 1 on right and left are the bright sources
            this.lasers[0] = GameObject.Find("LasersPinkRight");
            this.lasers[1] = GameObject.Find("LasersPinkLeft");

            //2 in center is the central source
            this.lasers[2] = GameObject.Find("LasersYellowCenter");

            for(int i = 0; i < lasers.Length; i++)
            {
                this.lasers[i].SetActive(false);
            }

            StartCoroutine(LasersWithCenter());
        }
        if (script.laserCornerOn && !script.steamSequenceBack) {
            this.lasers = GameObject.FindGameObjectsWithTag("lasers");

            this.lasers [0] = GameObject.Find ("LasersGreenRight");
            this.lasers [1] = GameObject.Find ("LasersGreenLeft");
            this.lasers [2] = GameObject.Find ("LasersRedLeft");
            this.lasers [3] = GameObject.Find ("LasersRedRight");
            // GameObject.Find only returns active objects, so these lookups rely on the pink and
            // yellow lasers being active when Awake runs.
            GameObject.Find ("LasersPinkRight").SetActive (false);
            GameObject.Find ("LasersPinkLeft").SetActive (false);
            GameObject.Find ("LasersYellowCenter").SetActive (false);

            for (int i = 0; i < lasers.Length; i++) {
                this.lasers[i].SetActive (false);
            }

            StartCoroutine (Lasers ());
        }
    }

    public override IEnumerator PlayEffectSequence()
    {
        yield return null;
    }

    IEnumerator Lasers()
    {
        lasers[0].SetActive(true);
        lasers[1].SetActive(true);

        yield return new WaitForSeconds(5);
        lasers[2].SetActive(true);
        lasers[3].SetActive(true);

        yield return new WaitForSeconds(5);
        for (int i = 0; i < lasers.Length; i++)
            this.lasers[i].SetActive(false);

        // The restarted pass turns slots 0 and 1 back on in this same frame. They stay lit, while
        // slots 2 and 3 show only in the second half of each cycle.
        StartCoroutine(Lasers());
    }


    IEnumerator LasersWithCenter()
    {
        // The pair comes on at 3 s, the centre at 8.5 s, and all go off at 10 s.
        yield return new WaitForSeconds(3);
        lasers[0].SetActive(true);
        lasers[1].SetActive(true);

        yield return new WaitForSeconds(5.5f);
        lasers[2].SetActive(true);

        yield return new WaitForSeconds(1.5f);
        for (int i = 0; i < lasers.Length; i++)
            this.lasers[i].SetActive(false);

        StartCoroutine(LasersWithCenter());
    }



}
