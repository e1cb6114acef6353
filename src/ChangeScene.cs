/*
 * Sends the app to a target scene. It stores the scene name under the LevelToLoad preference and
 * then loads LoadingScene, after either a short pause or the menu out-animations. It can also lock
 * its own button for a moment.
 */
using UnityEngine;
using System.Collections;

public class ChangeScene : MonoBehaviour {

	public void changeTheScene(string sceneName){
		StartCoroutine (FinishAudioClip (sceneName));

        // This runs right after the coroutine reaches its first wait, so the menu music restarts
        // during the 0.2-second pause, before the scene loads.
        if (sceneName == "MainMenu")
        {
            GameObject bgMusic = GameObject.Find("BackgroundMusic");
            if (bgMusic != null)
            { 
                bgMusic.GetComponent<AudioSource>().Play();   
            }
        }
	}

	IEnumerator FinishAudioClip(string sceneName)
	{
		// Normal time is restored first because WaitForSeconds counts scaled time. It would never
		// finish while the game is paused at timeScale 0.
		Time.timeScale = 1;
		yield return new WaitForSeconds(.2f);
		
		// Set scene to load
		PlayerPrefs.SetString ("LevelToLoad", sceneName);

		// Load Scene
		Application.LoadLevel ("LoadingScene");
	}

	public void menuChangeScene(string sceneName){
		StartCoroutine (TransisionOut(sceneName));
	}

	IEnumerator TransisionOut(string sceneName)
	{
		// Ensure time scale is back to normal
		Time.timeScale = 1;

		// Play animation when going back
		GameObject.Find("Superstars").GetComponent<Animator>().SetBool("animateOut", true);
		// Both Superstars and Background must exist with an Animator, and the 0.7-second wait
		// gives their animateOut transitions time to play.
		GameObject.Find("Background").GetComponent<Animator>().SetBool("animateOut", true);

		yield return new WaitForSeconds(0.7f);
		
		// Set scene to load
		PlayerPrefs.SetString ("LevelToLoad", sceneName);
		
		// Load Scene
		Application.LoadLevel ("LoadingScene");
	}

	public void PreventCache(){
		StartCoroutine (PreventCacheWait ());
	}

	/// <summary>
	/// Disables the Button on this object for 0.7 seconds, the same length as the menu transition.
	/// Taps within that span are ignored.
	/// </summary>
	IEnumerator PreventCacheWait(){
		GetComponent<UnityEngine.UI.Button>().interactable = false;
		yield return new WaitForSeconds(.7f);
		GetComponent<UnityEngine.UI.Button>().interactable = true;
	}
}
