/*
 * Hides its own object on wake whenever the EntranceEffects controller has backLightOff set; its
 * effect sequence does nothing.
 */
using UnityEngine;
using System.Collections;

public class BackLightEffect : EBEffect {

	public void Awake(){
		
		EBPlaybackController pE = GameObject.Find("EntranceEffects").GetComponent<EBPlaybackController>();
		
		if (pE.backLightOff) {
			this.gameObject.SetActive (false);
		} 
	}

	public override IEnumerator PlayEffectSequence ()
	{
		yield return null;
	}

}
