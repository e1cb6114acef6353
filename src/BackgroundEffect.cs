/*
 * Moves the object tagged background back and forth along z while the playback controller's
 * movingBackground flag is set and time runs at normal scale. The flag is read once in Awake, so a
 * later change on the controller has no effect here.
 */
using UnityEngine;
using System.Collections;

public class BackgroundEffect : EBEffect {

	GameObject background;

	bool movingBack = false;

	bool movingBackground;
		
	public void Awake(){
		background = GameObject.FindGameObjectWithTag("background");
		EBPlaybackController pE = FindObjectOfType<EBPlaybackController>();

		movingBackground = pE.movingBackground;
	}

	public void Update(){
		if (Time.timeScale == 1 && movingBackground) {
			moveBackground ();
		}
	}

	public override IEnumerator PlayEffectSequence ()
	{
		yield return null;
	}

	/// <summary>
	/// Each call moves 0.5 units per frame with no time scaling. From z 0, it takes 87 frames to
	/// pass -43 at z -43.5, where it reverses. It then takes 88 frames to climb past 0 to z 0.5.
	/// </summary>
	void moveBackground () {
		if (movingBack == false) {
			//Forwards
			background.transform.localPosition = new Vector3(background.transform.localPosition.x, background.transform.localPosition.y, background.transform.localPosition.z - 0.5f);
			
			if (background.transform.localPosition.z < -43f) {
				movingBack = true;				
			}
		}
		else 
		{
			//Backwards
			background.transform.localPosition = new Vector3(background.transform.localPosition.x, background.transform.localPosition.y, background.transform.localPosition.z + 0.5f);
			if (background.transform.localPosition.z > 0f) {
				movingBack = false;
			}
		}
	}

}
