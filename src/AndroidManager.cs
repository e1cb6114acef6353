using UnityEngine;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using Prime31;

public class AndroidManager : MonoBehaviourGUI
{
	public GameObject testPlane;
	public string pathName;
	public string imagePath;
	public int vidTaken;
	public Texture2D thumbnail;
	
	void Start()
	{
		pathName = string.Empty;
		
		// call initTTS to get the TTS engine ready to go
		EtceteraAndroid.initTTS();
		
		// Alert Dialog themes!
		EtceteraAndroid.setAlertDialogTheme( EtceteraAndroid.AlertDialogTheme.HOLO_LIGHT );
	}


	void OnEnable()
	{
		// Both choosers share one handler. Subscribing on enable and unsubscribing on disable
		// keeps a disabled or destroyed manager from getting chooser results.
		EtceteraAndroidManager.albumChooserSucceededEvent += imageLoaded;
		EtceteraAndroidManager.photoChooserSucceededEvent += imageLoaded;
	}

	void OnDisable()
	{
		// Remove all event handlers
		EtceteraAndroidManager.albumChooserSucceededEvent -= imageLoaded;
		EtceteraAndroidManager.photoChooserSucceededEvent -= imageLoaded;
	}

      /// <summary>
      /// Always writes the same file name, so each call overwrites the previous capture before the
      /// path is handed to completionHandler.
      /// </summary>
      private IEnumerator saveScreenshotToSDCard(Action<string> completionHandler )
	{
		// we should only read the screen after all rendering is complete
		yield return new WaitForEndOfFrame();

		// The texture matches the screen size, so reading from 0,0 fills it exactly; RGB24 stores
		// no alpha.
		Texture2D tex = new Texture2D( Screen.width, Screen.height , TextureFormat.RGB24 , false);
		tex.ReadPixels( new Rect( 0, 0, Screen.width, Screen.height ), 0, 0, false );
		byte[] bytes = tex.EncodeToPNG();
		Destroy( tex );

		// save our test image (could also pass in the screenshot from the Unity Android Screenshots plugin)
		var path = Path.Combine( Application.persistentDataPath, "myImage.png" );
		File.WriteAllBytes( path, bytes ); //System.IO.File
		imagePath = path;
		completionHandler( path );
	}
	
	public void playVideo(string pathName){
		EtceteraAndroid.playMovie( pathName, 0xff0000, false, EtceteraAndroid.ScalingMode.SCALE_TO_FIT, true);
	}

	public void recordVideo(string vidName){
		EtceteraAndroid.promptToTakeVideo( vidName );
	}

	/// <summary>
	/// Must be run with StartCoroutine. imagePath only changes once the write at frame end has
	/// finished, and the name is kept inside persistentDataPath.
	/// </summary>
	public IEnumerator saveScreenshotToCard( string imageName )
	{
		thumbnail = null;
		// we should only read the screen after all rendering is complete
		yield return new WaitForEndOfFrame();

		Texture2D tex = new Texture2D( Screen.width, Screen.height , TextureFormat.RGB24 , false);
		tex.ReadPixels( new Rect( 0, 0, Screen.width, Screen.height ), 0, 0, false );
		byte[] bytes = tex.EncodeToPNG();
		thumbnail = tex;
		
		// save our test image (could also pass in the screenshot from the Unity Android Screenshots plugin)
		var path = Path.Combine( Application.persistentDataPath, imageName );
		File.WriteAllBytes( path, bytes ); //System.IO.File
		imagePath = path;
	}

	private void hideProgress()
	{
		EtceteraAndroid.hideProgressDialog();
	}

	/// <summary>
	/// The file on disk is scaled in place before it is read back, so the texture loads at a tenth
	/// of each side, e.g. 2000x1500 becomes 200x150.
	/// </summary>
	public void imageLoaded( string imagePath )
	{	
		// resize our example image to 10% of its actual size
		EtceteraAndroid.scaleImageAtPath( imagePath, 0.1f );

		pathName = imagePath;
		Texture2D texture = EtceteraAndroid.textureFromFileAtPath(imagePath);
		testPlane.GetComponent<Renderer>().material.mainTexture = texture;
	}
}
