using UnityEngine;
using System.Collections;

/// <summary>
/// Loops a timed cycle of about 10 seconds: sky explosion, sparks, sky explosion again, sparks
/// again, then all off.
/// </summary>
public class TextExplosionEffect : EBEffect{

	private GameObject[] explosion;

	public void Awake() {
	
		explosion = GameObject.FindGameObjectsWithTag ("skyExplosion");
	
		// The tag search only sizes the array; slots are then overwritten by name, so at least
		// three objects must carry the tag.
		explosion[0] = GameObject.Find ("BigSkyExplosion");
		explosion[1] = GameObject.Find ("SparksImpactBottomLeft");
		explosion[2] = GameObject.Find ("SparksImpactTopRight");
	
		// Objects must start inactive so the first cycle's 2.4 second delay shows nothing.
		for (int i = 0; i < explosion.Length; i++) {
			explosion[i].SetActive(false);
		}
	
		StartCoroutine (PlayEffectSequence ());
	}

	public override IEnumerator PlayEffectSequence() {
		// Delay start
		yield return new WaitForSeconds (2.4f);
		explosion[0].SetActive(true);	// CFs Turn on big sky explosion
		yield return new WaitForSeconds (1.8f);
		explosion[0].SetActive(false);	// CFs Turn off big sky explosion
	
		// Turn on when CFs have finished showing
		explosion[1].SetActive(true);	// CFs Turn on spark impact bottom left
		explosion[2].SetActive(true);	// CFs Turn on spark impact top right
	
		// Hold for other letters and shake
		yield return new WaitForSeconds (4.2f);

		// Turn off when other letters have finished
		explosion[0].SetActive(true);	// TotalEntrainment Turn on big sky explosion
		explosion[1].SetActive(false);	// TotalEntrainment Turn off spark impact bottom left
		explosion[2].SetActive(false);	// TotalEntrainment Turn off spark impact top right
		yield return new WaitForSeconds (1.0f);
		explosion[0].SetActive(false);	// TotalEntrainment Turn off big sky explosion

		// Do something after TotalEntrainment
		explosion[1].SetActive(true);	// TotalEntrainment Turn on spark impact bottom left
		explosion[2].SetActive(true);	// TotalEntrainment Turn on spark impact top right
		yield return new WaitForSeconds (0.6f);

		// Turn off all before repeat
		for (int i = 0; i < explosion.Length; i++) {
			explosion[i].SetActive(false);
		}

		// Repeat again after timer
		StartCoroutine (PlayEffectSequence ());
	}
}
