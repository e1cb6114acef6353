/*
 * Cycles two colored spotlights every 10 seconds. Pink comes on after 3.5 seconds, yellow joins
 * 5.5 seconds later, and both go off one second after that.
 */
using UnityEngine;
using System.Collections;

public class ColoredSpotlightsEffect : EBEffect {

	GameObject[] spotlights;
	
	public void Awake () {
		spotlights = GameObject.FindGameObjectsWithTag ("coloredSpotlights");
		// The tag search sets the array length, and slots 0 and 1 are then replaced by name, so at
		// least two objects must carry the tag.
		spotlights [0] = GameObject.Find ("BottomPinkLight");
		spotlights [1] = GameObject.Find ("BottomYellowLight");
		
		for (int i = 0; i < spotlights.Length; i++) {
			spotlights [i].SetActive (false);
		}
		
		StartCoroutine(PlayEffectSequence());
	}
	
	public override IEnumerator PlayEffectSequence ()
	{
		yield return new WaitForSeconds(3.5f);
		spotlights [0].SetActive (true);
		yield return new WaitForSeconds(5.5f);
		spotlights [1].SetActive (true);
		yield return new WaitForSeconds(1f);
		
		for (int i = 0; i < spotlights.Length; i++)
		{
			spotlights[i].SetActive(false);
		}
		
		StartCoroutine(PlayEffectSequence());
		
	}
}
