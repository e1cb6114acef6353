/*
 * Loops a ten-second spark show (1 + 1 + 6 + 2 seconds). It uses every object tagged
 * shootingColoredSparks and the first two tagged sparksSpray, all of which are hidden on wake
 * before the first cycle starts.
 */
using UnityEngine;
using System.Collections;

public class ColoredSparksEffect : EBEffect {
		
	GameObject[] shootSparks;
	GameObject[] sparks;
	
	public void Awake () {
		shootSparks = GameObject.FindGameObjectsWithTag ("shootingColoredSparks");
		sparks = GameObject.FindGameObjectsWithTag ("sparksSpray");
		
		for (int i = 0; i < shootSparks.Length; i++) {
			shootSparks [i].SetActive (false);
		}

		for (int i = 0; i < sparks.Length; i++) {
			sparks[i].SetActive(false);
		}
		
		StartCoroutine(PlayEffectSequence());
	}
	
	public override IEnumerator PlayEffectSequence ()
	{
		yield return new WaitForSeconds (1);
		// At least two sparksSpray objects are needed. Any beyond index 1 are hidden in Awake and
		// never shown again.
		sparks [0].SetActive (true);
		sparks [1].SetActive (true);

		yield return new WaitForSeconds(1);
		
		for (int i = 0; i < shootSparks.Length; i++)
		{
			shootSparks[i].SetActive(true);
		}


		yield return new WaitForSeconds(6);
		
		for (int i = 0; i < shootSparks.Length; i++)
		{
			// Switching each object off and straight back on in one frame re-runs its enable
			// handling. Whatever starts on enable starts again, with no visible gap.
			shootSparks[i].SetActive(false);
			shootSparks[i].SetActive(true);
		}

		yield return new WaitForSeconds(2);

		for (int i = 0; i < shootSparks.Length; i++)
		{
			shootSparks[i].SetActive(false);
		}
		
		sparks [0].SetActive (false);
		sparks [1].SetActive (false);

		StartCoroutine(PlayEffectSequence());

	}
}
