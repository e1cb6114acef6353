/*
 * Drives camera recording, still capture and playback through an AndroidManager found on the "ui"
 * object, naming files after the slot selected in SaveSpotOrganizer. Recording starts only with
 * webcam permission and at least one camera. A finished recording arrives through a plugin event
 * and is handed to the save slot.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using Prime31;

public class RecordVideo : MonoBehaviourGUI
{
	public GameObject cameraGOTarget;

	private Texture2D texture;

	public GameObject videoGOTarget;

	public GameObject eraseButton;

	public Sprite loadHighlightImage;

	public Sprite loadRegularState;

	public GameObject loadButton;
	public GameObject NoCamera;
	public GameObject topBar;
	public GameObject bottomBar;

	public GameObject RecordDot;

	public bool isRecording = false;
	public bool isPlaying = false;
	private string videoPath = string.Empty;

	public GameObject menuButton;

	public GameObject SaveSpotHolder;
	SaveSpotOrganizer saveSpot;

	bool screenShotTaken;  // Our flag.

	public WebCamTexture cameraTexture;


	public GameObject AndroidController;
	AndroidManager manager;
	
	public void Start () {
		AndroidController = GameObject.Find ("ui");
		manager = AndroidController.GetComponent<AndroidManager> ();
		videoPath = PlayerPrefs.GetString("video1");
		saveSpot = SaveSpotHolder.GetComponent<SaveSpotOrganizer>();

		// Negates the z scale of the camera target, so 1 becomes -1, flipping it along z.
		cameraGOTarget.transform.localScale = new Vector3(cameraGOTarget.transform.localScale.x, cameraGOTarget.transform.localScale.y, cameraGOTarget.transform.localScale.z *-1);
	}

	public void startStopRecording(){

		if(Application.HasUserAuthorization(UserAuthorization.WebCam))
		{
			WebCamDevice[] devices = WebCamTexture.devices;
			
			// If there isn't a camera attached, the devices array is empty
			if (devices.Length > 0) 
			{
				startRecord ();
			} else {
				NoCamera.SetActive (true);
			}
		}

		else
		{

			// Without webcam permission the button only swaps to the highlight sprite; nothing is
			// recorded.
			GetComponent<Image>().sprite = loadHighlightImage;
		}
		
	}

	private void startRecord(){
		int spot = saveSpot.selectedSpotIndex;
		// Slot index 2, for example, records to "AndroidVideo2".
		manager.recordVideo("AndroidVideo"+spot);
	}

	public System.Collections.IEnumerator takeScreenshotAndroid()
	{
		
		WebCamDevice[] devices = WebCamTexture.devices;
		
		SaveSpotHolder.SetActive (false);
		eraseButton.SetActive (false);
		cameraGOTarget.SetActive(true);
		// Uses the first camera; an empty device list throws here, before the hidden UI is shown
		// again.
		string deviceName = devices[0].name;
		cameraTexture = new WebCamTexture(deviceName,1920,1080);
		cameraTexture.Play();
		cameraGOTarget.renderer.sharedMaterial.mainTexture = cameraTexture;
		
		// The half-second waits give the camera time to deliver frames before the save and before
		// it is stopped.
		yield return new WaitForSeconds (0.5f);

		int emptySpot = saveSpot.selectedSpotIndex;
		StartCoroutine(manager.saveScreenshotToCard("AndroidImage"+emptySpot));
		
		yield return new WaitForSeconds (0.5f);
		
		
		cameraTexture.Stop();

		//once the screenshot has been taken, activate UI elements
		SaveSpotHolder.SetActive (true);
		eraseButton.SetActive (true);
		cameraGOTarget.SetActive(false);
	}


	public void playPauseVideo()
	{
		// Plays the path stored for the selected slot; this local hides the videoPath field.
		string videoPath = saveSpot.selectedVideoPath;
		manager.playVideo (videoPath);
	}
	
	void OnApplicationQuit()
	{
	}
	
	void OnApplicationPause( bool paused )
	{
		if( paused )
		{
		}
	}
	
	void OnEnable()
	{
		// Subscribing on enable and removing on disable stops the static event from reaching this
		// component while it is disabled.
		EtceteraAndroidManager.videoRecordingSucceededEvent += videoRecorded;
	}
	
	void OnDisable()
	{
		EtceteraAndroidManager.videoRecordingSucceededEvent -= videoRecorded;
	}

	void videoRecorded( string path )
	{
		saveSpot.SaveVideo( path );
	}
	void OnVideoBrowsed( string vidPath )
	{
		Debug.Log( "Video Location : " + vidPath );
		videoPath = vidPath;
		
		// Start reads this key back into videoPath.
		PlayerPrefs.SetString("video1", vidPath);
	}

}
