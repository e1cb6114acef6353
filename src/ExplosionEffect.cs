/*
 * Plays a looping explosion animation. Awake collects the background, the back light and three
 * explosion objects, hides the explosions and starts the sequence coroutine. Each pass of
 * PlayEffectSequence changes the back light's alpha, shows the explosions in stages and shakes the
 * background along z. It then restarts itself, so one cycle lasts about five seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ExplosionEffect : EBEffect
{
    private GameObject[] explosion;
    private GameObject backLight;
    private GameObject background;

    public void Awake ()
    {
        this.background = GameObject.FindGameObjectWithTag("background");
        this.backLight = GameObject.Find("Back Effects");

        // The array is sized by how many active objects carry the tag. Slots 0 to 2 are then
        // overwritten by name so each index always refers to the same explosion, which needs at
        // least three tagged objects.
        this.explosion = GameObject.FindGameObjectsWithTag("explosion");
        this.explosion[0] = GameObject.Find("middleExplosion");
        this.explosion[1] = GameObject.Find("bigExplosion");
        this.explosion[2] = GameObject.Find("Sidexplosion");

        for (int i = 0; i < this.explosion.Length; i++)
            this.explosion[i].SetActive(false);

        StartCoroutine (PlayEffectSequence());
    }

    public override IEnumerator PlayEffectSequence()
    {
        // Timeline of a pass: at 0 s, alpha 0.8 and slots 0 and 2 shown; at 0.3 s, full alpha and
        // the background shown; from 0.4 to 0.8 s, the shake; alpha 0.9 at 0.9 s and 0.8 at 1.9 s;
        // at 3.0 s, slot 1 and full alpha; 0.8 at 4.0 s; all explosions hidden at 5.0 s.
        Image backLightColor = this.backLight.GetComponent<Image>();
        backLightColor.color = new Color(1f, 1f, 1f, 0.8f);
        this.explosion[0].SetActive(true);
        this.explosion[2].SetActive(true);

        yield return new WaitForSeconds(0.3f);
        backLightColor.color = new Color (1f, 1f, 1f, 1f);
        this.background.SetActive(true);

        yield return new WaitForSeconds(0.1f);
        // The four z steps of -10, -20, +20 and +10 add up to zero, so the background ends each
        // shake at the depth it started from.
        this.background.transform.localPosition = new Vector3(this.background.transform.localPosition.x, this.background.transform.localPosition.y, this.background.transform.localPosition.z - 10);

        yield return new WaitForSeconds(0.1f);
        this.background.transform.localPosition = new Vector3(this.background.transform.localPosition.x, this.background.transform.localPosition.y, this.background.transform.localPosition.z - 20);

        yield return new WaitForSeconds(0.2f);
        this.background.transform.localPosition = new Vector3(this.background.transform.localPosition.x, this.background.transform.localPosition.y, this.background.transform.localPosition.z + 20);

        yield return new WaitForSeconds(0.1f);
        this.background.transform.localPosition = new Vector3(this.background.transform.localPosition.x, this.background.transform.localPosition.y, this.background.transform.localPosition.z + 10);

        yield return new WaitForSeconds(0.1f);
        backLightColor.color = new Color (1f, 1f, 1f, 0.9f);

        yield return new WaitForSeconds(1);
        backLightColor.color = new Color (1f, 1f, 1f, 0.8f);

        yield return new WaitForSeconds(1.1f);
        this.explosion[1].SetActive(true);
        backLightColor.color = new Color (1f, 1f, 1f, 1f);

        yield return new WaitForSeconds(1);
        backLightColor.color = new Color (1f, 1f, 1f, 0.8f);

        yield return new WaitForSeconds(1);
        this.explosion[0].SetActive(false);
        this.explosion[1].SetActive(false);
        this.explosion[2].SetActive(false);

        // The new pass runs up to its first wait within this frame, so slots 0 and 2 are shown
        // again straight after being hidden.
        StartCoroutine(PlayEffectSequence());
    }
}
