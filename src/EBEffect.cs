/*
 * Base for the entrance effect scripts, each of which must supply an effect coroutine through
 * PlayEffectSequence.
 */
using UnityEngine;
using System.Collections;

public abstract class EBEffect : MonoBehaviour {
	
	public abstract IEnumerator PlayEffectSequence();

}
