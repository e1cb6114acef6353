/*
 * Picks one distortion loop from the flags on the EntranceEffects controller, checked in a fixed
 * order: lightning with a single flash, then static alone, then static with rings and grid. With
 * none of these set, the object hides itself. Each loop is a coroutine that shows and hides named
 * objects and restarts itself at its end. Because of the else-if chain, only the branch chosen in
 * Awake ever runs.
 */
using UnityEngine;
using System.Collections;

public class DistWarpEffect : EBEffect {

	GameObject[] distortion;
	GameObject distortionAnimation;

	public void Awake(){
		
		EBPlaybackController pE = GameObject.Find("EntranceEffects").GetComponent<EBPlaybackController>();

		// Both flags must be set: singleFlashOn comes from the blue_wave background and
		// lightningOn from the effect2 choice. This branch wins even when distortStatic or
		// distortStaticandGrid is also true.
		if (pE.singleFlashOn && pE.lightningOn) {
			distortion = GameObject.FindGameObjectsWithTag("distortion");
			distortion[0] = GameObject.Find("Static");
			distortion[1] = GameObject.Find("DistWarp2");

			// This branch does not use the rings-and-grid objects, so they are switched off
			// outright. GameObject.Find only finds active objects, so it cannot see them
			// afterwards.
			GameObject.Find ("StaticDistort").SetActive (false);
			GameObject.Find ("Rings").SetActive (false);
			GameObject.Find ("Grid").SetActive (false);

			for (int i = 0; i < distortion.Length; i++)
			{
				distortion[i].SetActive(false);
			}
			StartCoroutine(DistortWarp());
		}
		else if (pE.distortStatic) {
			distortionAnimation = GameObject.Find("Static");
			distortionAnimation.SetActive(false);
			StartCoroutine(StaticDistort());
		}
		else if (pE.distortStaticandGrid) {
			distortion = GameObject.FindGameObjectsWithTag("distortionGrid");
			distortion[0] = GameObject.Find("StaticDistort");
			distortion[1] = GameObject.Find("Rings");
			distortion[2] = GameObject.Find("Grid");
			
			for (int i = 0; i < distortion.Length; i++)
			{
				distortion[i].SetActive(false);
			}
			StartCoroutine(DistortRingsAndGrid());
		}
		
		else {
			// Hiding the object here leaves all three distortion loops unstarted.
			this.gameObject.SetActive(false);
		}
	}

	public override IEnumerator PlayEffectSequence ()
	{
		yield return null;
	}

	IEnumerator DistortWarp ()
	{
		yield return new WaitForSeconds(1);
		distortion[0].SetActive (true);
		yield return new WaitForSeconds(6);
		distortion[0].SetActive (false);
		distortion[0].SetActive (true);
		yield return new WaitForSeconds(2);
		distortion[1].SetActive (true);
		yield return new WaitForSeconds(1);
		distortion[1].SetActive (false);
		distortion[1].SetActive (true);
		
		// A DistortWarp cycle lasts 1 + 6 + 2 + 1 = 10 seconds. Static shows from second 1 and
		// DistWarp2 from second 9, and the loop below hides every slot before the restart.
		for (int i = 0; i < distortion.Length; i++)
		{
			distortion[i].SetActive(false);
		}
		
		StartCoroutine(DistortWarp());
		
	}

	IEnumerator DistortRingsAndGrid ()
	{
		yield return new WaitForSeconds(2);
		distortion[0].SetActive (true);
		yield return new WaitForSeconds(2);
		distortion[0].SetActive (false);
		distortion[1].SetActive (true);
		yield return new WaitForSeconds(3.7f);
		distortion[0].SetActive (true);
		yield return new WaitForSeconds(1);
		// At second 8.7 of the 10-second cycle (2 + 2 + 3.7 + 1, then 1.3 more), Grid is switched
		// on. Unlike slots 0 and 1, it is not hidden at the end, so in later cycles this off-on
		// pair only restarts it.
		distortion[2].SetActive (false);
		distortion[2].SetActive (true);
		yield return new WaitForSeconds(1.3F);
		distortion[0].SetActive (false);
		distortion[1].SetActive (false);
		
		StartCoroutine(DistortRingsAndGrid());	
	}


	/// <summary>
	/// Static is hidden for the first second of every 10-second cycle and visible for the other
	/// nine, with off-on restarts at seconds 2 and 8.
	/// </summary>
	IEnumerator StaticDistort ()
	{
		yield return new WaitForSeconds(1);
		distortionAnimation.SetActive (true);
		yield return new WaitForSeconds(1);
		distortionAnimation.SetActive (false);
		distortionAnimation.SetActive (true);
		yield return new WaitForSeconds(6);
		distortionAnimation.SetActive (false);
		distortionAnimation.SetActive (true);
		yield return new WaitForSeconds(2);
		distortionAnimation.SetActive (false);
		StartCoroutine(StaticDistort());
	}
}
