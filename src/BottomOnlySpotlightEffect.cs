/*
 * Keeps BottomOnlyWhiteLight on in ten-second stretches. Each pass turns it off and at once starts
 * a new pass, which turns it back on in the same frame.
 */
using UnityEngine;
using System.Collections;

public class BottomOnlySpotlightEffect : EBEffect {

	GameObject bottomSpotLight;
	
	public void Awake () {
		bottomSpotLight = GameObject.Find ("BottomOnlyWhiteLight");

		StartCoroutine(PlayEffectSequence());
	}

	public override IEnumerator PlayEffectSequence ()
	{
		bottomSpotLight.SetActive (true);
		yield return new WaitForSeconds(10f);
		bottomSpotLight.SetActive (false);
		StartCoroutine(PlayEffectSequence());
	}

}
