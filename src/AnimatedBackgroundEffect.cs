using UnityEngine;
using System.Collections;

public class AnimatedBackgroundEffect : EBEffect {

	public void Awake(){
		
		// Needs an EBPlaybackController on EntranceEffects. The object hides itself unless
		// animateBackground is set.
		EBPlaybackController pE = GameObject.Find("EntranceEffects").GetComponent<EBPlaybackController>();
		
		if (!pE.animateBackground)
		{
			this.gameObject.SetActive(false);
		}
	}

	public override IEnumerator PlayEffectSequence ()
	{
		yield return null;
	}

}
