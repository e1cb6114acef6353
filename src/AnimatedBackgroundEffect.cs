using UnityEngine;
using System.Collections;

public class AnimatedBackgroundEffect : EBEffect {

	public void Awake(){
		
		// Needs a PlayEntrance component on EntranceEffects. The object hides itself unless
		// animateBackground is set.
		PlayEntrance pE = GameObject.Find("EntranceEffects").GetComponent<PlayEntrance>();
		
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
