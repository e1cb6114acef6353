/*
 * Loops a timed spark show. Two white spark objects and a flash fire together, then a pink
 * explosion plays. Then every slot is switched off and the coroutine starts a fresh copy of
 * itself.
 */
using UnityEngine;
using System.Collections;

public class BottomCenterSparksEffect : EBEffect {

	GameObject[] shootSparks;

	public void Awake () {
		shootSparks = GameObject.FindGameObjectsWithTag ("bottomCenterSparks");
		// The tag search only fixes the array length. Slots 0 to 3 are then filled by name, so at
		// least four objects must carry the tag.
		shootSparks [0] = GameObject.Find ("WhiteSparksLeft");
		shootSparks [1] = GameObject.Find ("WhiteSparksRight");
		shootSparks [2] = GameObject.Find ("SparkFlashHolder");
		shootSparks [3] = GameObject.Find ("PinkColoredSparkExplosion");

		for (int i = 0; i < shootSparks.Length; i++) {
			shootSparks [i].SetActive (false);
		}

		StartCoroutine(PlayEffectSequence());
	}

	public override IEnumerator PlayEffectSequence ()
	{
		// One cycle lasts 3.5 + 0.1 + 0.2 + 4.6 + 1.6 = 10 seconds before the sequence restarts.
		yield return new WaitForSeconds(3.5f);

		shootSparks [0].SetActive (true);
		shootSparks [1].SetActive (true);
		yield return new WaitForSeconds(.1f);
		shootSparks [2].SetActive (true);
		yield return new WaitForSeconds(.2f);
		shootSparks [2].SetActive (false);
		
		yield return new WaitForSeconds(4.6f);
		shootSparks [3].SetActive (true);
		yield return new WaitForSeconds(1.6f);
		
		for (int i = 0; i < shootSparks.Length; i++) {
			shootSparks[i].SetActive(false);
		}

		StartCoroutine(PlayEffectSequence());

	}

}
