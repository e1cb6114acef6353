/*
 * Additively loads the scene named in PlayerPrefs LevelToLoad, then removes the loading camera and
 * canvas once it finishes.
 */
using UnityEngine;
using System.Collections;

public class LoadScene : MonoBehaviour
{
	IEnumerator Start()
	{
		string scene = PlayerPrefs.GetString("LevelToLoad");
		AsyncOperation async = Application.LoadLevelAdditiveAsync(scene);
		yield return async;
		Destroy(GameObject.Find("LoadingCamera Front"));
		Destroy(GameObject.Find("LoadingCanvas"));
	}
}
