using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlayVideo : MonoBehaviour {

	public GameObject SuperstarHolder;
	public bool isConnected;
	public GameObject connectionNotification;

	private string url;

	public void playVideoOnDevice(){

		url = SuperstarHolder.GetComponent<ResizeWrap>().superstarUrl;
		StartCoroutine(FinishAudioClipPlay());

	}

	private IEnumerator FinishAudioClipPlay()
	{
		yield return new WaitForSeconds (0.2f);
		if (isConnected) {
			#if !UNITY_IOS && !UNITY_TVOS
			playVideoAndroid();
			#else
			playVideoiPhone();
			#endif
		} else {
				Debug.Log ("here");
			if (connectionNotification != null){

				connectionNotification.SetActive(true);
			}
		}
	}
	
	private void playVideoAndroid(){

		Handheld.PlayFullScreenMovie(url, Color.black, FullScreenMovieControlMode.Full);
	}
	private void playVideoiPhone(){
		iPhoneUtils.PlayMovie(url, Color.black, iPhoneMovieControlMode.Full);
	}
}
