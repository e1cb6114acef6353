using UnityEngine;
using System.Collections;

/// <summary>
/// Loops a 10 second cycle: top light, then bottom light after 4.5 seconds, then both dark after
/// another 5.5 seconds.
/// </summary>
public class TopBottomSpotlightsEffect : EBEffect {

	private GameObject[] spotlights;	// Array of top and bottom spotlights

	public void Awake() {
		// Find spotlights
		spotlights = GameObject.FindGameObjectsWithTag ("topBottomSpotlight");
	
		// Slots are overwritten by name, so at least two objects must carry the tag.
		spotlights[0] = GameObject.Find ("TopWhiteLight");
		spotlights[1] = GameObject.Find ("BottomWhiteLight");

		for (int i = 0; i < spotlights.Length; i++) {
			spotlights[i].SetActive(false);
		}

		StartCoroutine (PlayEffectSequence ());
	}

	public override IEnumerator PlayEffectSequence() {
		// Turn on Top spotlight
		spotlights[0].SetActive(true);
		yield return new WaitForSeconds (4.5f);

		// Turn on Bottom spotlight
		spotlights[1].SetActive(true);
		yield return new WaitForSeconds (1.5f);

		// Show again bottom but with earlier timing
		spotlights[1].SetActive(false);
		spotlights[1].SetActive(true);

		// Turn off spotlights
		yield return new WaitForSeconds (4f);
		for (int i = 0; i < spotlights.Length; i++){
			spotlights[i].SetActive(false);
		}

		// Repeat
		StartCoroutine (PlayEffectSequence());
	}
	 
}
