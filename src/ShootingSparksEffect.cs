/*
 * Loops four spark emitters in two pairs: the bottom pair shows at 3 s, the top pair at 7 s, all
 * hide at 10 s, then the pass restarts.
 */
using UnityEngine;
using System.Collections;

public class ShootingSparksEffect : EBEffect
{
    GameObject[] shootSparks; //in order: sparksBottomLeft, sparksBottomRight, sparksTopRight, sparksTopLeft

    public void Awake()
    {
        // The tag lookup only sizes the array; the named assignments fix the order, so at least
        // four active tagged objects are needed.
        this.shootSparks = GameObject.FindGameObjectsWithTag("shootingSparks");
        this.shootSparks[0] = GameObject.Find("SparksBottomLeft");
        this.shootSparks[1] = GameObject.Find("SparksBottomRight");
        this.shootSparks[2] = GameObject.Find("SparksTopRight");
        this.shootSparks[3] = GameObject.Find("SparksTopLeft");

        for(int i = 0; i < this.shootSparks.Length; i++)
            this.shootSparks[i].SetActive(false);

        StartCoroutine(PlayEffectSequence());
    }

    public override IEnumerator PlayEffectSequence()
    {
        yield return new WaitForSeconds(3);
        this.shootSparks[0].SetActive(true);
        this.shootSparks[1].SetActive(true);

        yield return new WaitForSeconds(4);
        this.shootSparks[2].SetActive(true);
        this.shootSparks[3].SetActive(true);

        yield return new WaitForSeconds(3);
        for (int i = 0; i < this.shootSparks.Length; i++)
            this.shootSparks[i].SetActive(false);

        StartCoroutine(PlayEffectSequence());
    }
}
