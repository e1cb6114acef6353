/*
 * Plays a staged steam wave over eight emitters, stored in pairs 0–1, 2–3, 4–5 and 6–7 by the
 * names ending 1 to 4. The EBPlaybackController flags pick the loop. steamSequence runs
 * SteamSequence, a wave from pair 0–1 upward, and steamSequenceBack runs SteamSequenceBack, which
 * starts at pair 6–7. With neither flag set, this object is deactivated, and each loop hides all
 * emitters at the end of a pass and restarts itself.
 */
using UnityEngine;
using System.Collections;

public class SteamSequenceEffect : EBEffect
{
    GameObject[] steam; // right, then left

    public void Awake()
    {
        EBPlaybackController script = GameObject.Find("EntranceEffects").GetComponent<EBPlaybackController>();
        if (script.steamSequence) {
            // The tag lookup only sizes the array; the named assignments fix the slot order, so at
            // least eight active objects must carry the tag.
            this.steam = GameObject.FindGameObjectsWithTag ("steamSequence");

            // Get the middle, right to left, bottom and top (from dice symbol) of each row. 
            //bottom row two
            this.steam[0] = GameObject.Find("SteamL1");
            this.steam[1] = GameObject.Find("SteamR1");

            //middle row two
            this.steam[2] = GameObject.Find("SteamL2");
            this.steam[3] = GameObject.Find("SteamR2");

            //top row two
            this.steam[4] = GameObject.Find("SteamL3");
            this.steam[5] = GameObject.Find("SteamR3");

            //top row one
            this.steam[6] = GameObject.Find("SteamL4");
            this.steam[7] = GameObject.Find("SteamR4");

            for (int i = 0; i < this.steam.Length; i++)
                this.steam[i].SetActive (false);

            StartCoroutine (SteamSequence ());
        }

        // The else if below pairs only with this if, so the object is deactivated only when
        // neither flag is set.
        if (script.steamSequenceBack) {
            this.steam = GameObject.FindGameObjectsWithTag("steamSequence");

            // Get the middle, right to left, bottom and top (from dice symbol) of each row. 
            //bottom row two
            this.steam [0] = GameObject.Find ("SteamL1");
            this.steam [1] = GameObject.Find ("SteamR1");

            //middle row two
            this.steam [2] = GameObject.Find ("SteamL2");
            this.steam [3] = GameObject.Find ("SteamR2");

            //top row two
            this.steam[4] = GameObject.Find("SteamL3");
            this.steam[5] = GameObject.Find("SteamR3");

            //top row one
            this.steam[6] = GameObject.Find("SteamL4");
            this.steam[7] = GameObject.Find("SteamR4");

            for (int i = 0; i < this.steam.Length; i++)
                this.steam[i].SetActive(false);

            StartCoroutine (SteamSequenceBack ());
        }
        else if (!script.steamSequence && !script.steamSequenceBack)
        {
            this.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Does no work; the steam loops run in SteamSequence or SteamSequenceBack.
    /// </summary>
    public override IEnumerator PlayEffectSequence()
    {
        yield return null;
    }

    IEnumerator SteamSequenceBack()
    {
        // Timeline: pair 6–7 at 1.7 s, then 4–5, 2–3 and 0–1 in 0.4 s steps up to 2.9 s. At 6.8 s
        // everything hides and pair 0–1 shows again in the same frame.
        yield return new WaitForSeconds(1.7f);

        this.steam[7].SetActive(true);
        this.steam[6].SetActive(true);

        yield return new WaitForSeconds(0.4f);    
        this.steam[5].SetActive(true);
        this.steam[4].SetActive(true);

        yield return new WaitForSeconds(0.4f);
        this.steam[3].SetActive(true);
        this.steam[2].SetActive(true);

        yield return new WaitForSeconds(0.4f);
        this.steam[1].SetActive(true);
        this.steam[0].SetActive(true);

        yield return new WaitForSeconds(3.9f);
        for (int i = 0; i < this.steam.Length; i++)
            this.steam[i].SetActive(false);

        this.steam[0].SetActive(true);
        this.steam[1].SetActive(true);
        yield return new WaitForSeconds(0.4f);        
        // These pairs are already hidden by the loop above, so turning them off first has no
        // effect and they simply show, at 7.2, 7.6 and 8.0 s. The pass ends at 10.0 s.
        this.steam[2].SetActive(false);
        this.steam[3].SetActive(false);
        this.steam[2].SetActive(true);
        this.steam[3].SetActive(true);
        yield return new WaitForSeconds(0.4f);
        this.steam[4].SetActive(false);
        this.steam[5].SetActive(false);
        this.steam[4].SetActive(true);
        this.steam[5].SetActive(true);
        yield return new WaitForSeconds(0.4f);
        this.steam[6].SetActive(false);
        this.steam[7].SetActive(false);
        this.steam[6].SetActive(true);
        this.steam[7].SetActive(true);

        yield return new WaitForSeconds(2);
        for (int i = 0; i < this.steam.Length; i++)
            this.steam[i].SetActive(false);

        StartCoroutine(SteamSequenceBack());
    }

    IEnumerator SteamSequence()
    {
        // Timeline: pairs 0–1 through 6–7 show at 2.0, 2.3, 2.6 and 2.9 s.
        yield return new WaitForSeconds(2);

        this.steam[0].SetActive(true);
        this.steam[1].SetActive(true);

        yield return new WaitForSeconds(0.3f);

        this.steam[2].SetActive(true);
        this.steam[3].SetActive(true);

        yield return new WaitForSeconds(0.3f);

        this.steam[4].SetActive(true);
        this.steam[5].SetActive(true);

        yield return new WaitForSeconds(0.3f);

        this.steam[6].SetActive(true);
        this.steam[7].SetActive(true);

        yield return new WaitForSeconds(0.5f);
        // Turning a visible pair off and on in one frame re-triggers it; this runs through the
        // pairs at 3.4, 3.7, 4.0 and 4.3 s.
        this.steam[0].SetActive(false);
        this.steam[1].SetActive(false);

        this.steam[0].SetActive(true);
        this.steam[1].SetActive(true);
        yield return new WaitForSeconds(0.3f);

        this.steam[2].SetActive(false);
        this.steam[3].SetActive(false);
        this.steam[2].SetActive(true);
        this.steam[3].SetActive(true);
        yield return new WaitForSeconds(0.3f);

        this.steam[4].SetActive(false);
        this.steam[5].SetActive(false);
        this.steam[4].SetActive(true);
        this.steam[5].SetActive(true);
        yield return new WaitForSeconds(0.3f);

        this.steam[6].SetActive(false);
        this.steam[7].SetActive(false);
        this.steam[6].SetActive(true);
        this.steam[7].SetActive(true);

        yield return new WaitForSeconds(3);
        // Pair 0–1 re-triggers at 7.3 s. The other pairs are still active, so turning them on at
        // 7.6, 7.9 and 8.2 s changes nothing, since SetActive(true) on an active object has no
        // effect.
        this.steam[0].SetActive(false);
        this.steam[1].SetActive(false);
        this.steam[0].SetActive(true);
        this.steam[1].SetActive(true);
        yield return new WaitForSeconds(0.3f);

        this.steam[2].SetActive(true);
        this.steam[3].SetActive(true);

        yield return new WaitForSeconds(0.3f);

        this.steam[4].SetActive(true);
        this.steam[5].SetActive(true);

        yield return new WaitForSeconds(0.3f);

        this.steam[6].SetActive(true);
        this.steam[7].SetActive(true);

        yield return new WaitForSeconds(0.5f);
        // A second re-trigger wave runs at 8.7, 9.0, 9.3 and 9.6 s, and all emitters hide at 10.3
        // s before the pass restarts.
        this.steam[0].SetActive(false);
        this.steam[1].SetActive(false);
        this.steam[0].SetActive(true);
        this.steam[1].SetActive(true);
        yield return new WaitForSeconds(0.3f);

        this.steam[2].SetActive(false);
        this.steam[3].SetActive(false);
        this.steam[2].SetActive(true);
        this.steam[3].SetActive(true);
        yield return new WaitForSeconds(0.3f);

        this.steam[4].SetActive(false);
        this.steam[5].SetActive(false);
        this.steam[4].SetActive(true);
        this.steam[5].SetActive(true);
        yield return new WaitForSeconds(0.3f);

        this.steam[6].SetActive(false);
        this.steam[7].SetActive(false);
        this.steam[6].SetActive(true);
        this.steam[7].SetActive(true);

        yield return new WaitForSeconds(0.7f);
        for (int i = 0; i < this.steam.Length; i++)
            this.steam[i].SetActive(false);

        StartCoroutine(SteamSequence());
    }
}
