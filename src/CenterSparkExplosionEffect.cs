/*
 * Shows CenterSparkHolder for 5.8 seconds after a 4.2-second delay. This gives a 10-second cycle
 * that restarts by launching a new copy of the coroutine.
 */
using UnityEngine;
using System.Collections;

public class CenterSparkExplosionEffect : EBEffect {

	GameObject centerSpark;
	
	public void Awake () {
		centerSpark = GameObject.Find ("CenterSparkHolder");

		centerSpark.SetActive (false);
		
		StartCoroutine(PlayEffectSequence());
	}

	public override IEnumerator PlayEffectSequence ()
	{
		centerSpark.SetActive (false);
		yield return new WaitForSeconds(4.2f);
		centerSpark.SetActive (true);
		yield return new WaitForSeconds(5.8f);
		centerSpark.SetActive (false);
		StartCoroutine(PlayEffectSequence());
	}
}
