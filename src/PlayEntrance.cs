/*
 * Sets up a playback scene from choices saved in PlayerPrefs, then returns to the main menu on a
 * timer. Start clears the effect flags, pauses any "BackgroundMusic" object, and plays the chosen
 * song. It swaps in the chosen backdrop sprite and puts the saved text and font on the main label
 * and on every object tagged "SuperstarText". It then maps the background name to flags and text
 * holders and the effect name to more flags. Last, it schedules the return after videoLength
 * seconds; names that match no case leave the flags false and the scene as it was.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class PlayEntrance : MonoBehaviour {
	
	/// <summary>
	/// In this class these flags are only assigned: _reset clears them all, then _setBackround and
	/// _setEffects raise the ones that match the saved choices.
	/// </summary>
	public bool sparksOn = false;
	public bool spotlightsOn = false;
	public bool steamOn = false;
	public bool singleFlashOn = false;
	public bool movingBackground = false;
	
	public bool explosionOn = false;
	public bool steamSequence = false;
	
	public bool secondBackground = false;
	public bool laserCornerOn = false;
	
	public bool staticScreen = false;
	public bool backLightOff = false;
	
	public bool topBottomSpotlights = false;
	public bool greenFilterOn = false;
	public bool shootSparksFromCorner = false;
	public bool staticFramesOn = false;
	
	public bool lowSmokeOn = false;
	public bool bottomOnlySmoke = false;
	public bool sparkImpactOn = false;
	public bool lightningOn = false;
	public bool blueFilterOn = false;
	
	public bool animateBackground = false;
	
	public bool loopSpotlights = false;
	public bool coloredSparks = false;
	public bool skyExplosionOn = false;
	
	public bool steamSequenceBack = false;
	public bool bottomCenterSparks = false;
	public bool coloredSpotlights = false;
	public bool firelineAndGlowOn = false;
	public bool distortStatic = false;
	public bool distortStaticandGrid = false;
	public bool centerSparkExplosion = false;
	public bool purpleFilterOn = false;
	
	public GameObject text;
	public GameObject background;
	public bool backgroundSet = false;
	
	/// <summary>
	/// Seconds the scene stays open before AnimationOver loads "MainMenu"; a value set in the
	/// inspector replaces the 30 default.
	/// </summary>
	public float videoLength = 30f;
	
	private AudioSource audio;
	
	private Text superstarText;
	
	// Use this for initialization
	
	void Start () {
		// Clears any flag left set in the inspector, so only the saved choices below turn effects
		// on.
		_reset ();
		// GameObject.Find returns null when no active object has this name, hence the check; the
		// music is paused, not stopped.
		GameObject gameMusic = GameObject.Find ("BackgroundMusic");
		if (gameMusic != null)
		{
			gameMusic.GetComponent<AudioSource>().Pause ();
		}
		superstarText = text.GetComponent<Text> ();
		
		audio = this.GetComponent<AudioSource>();
		// The clip is loaded by the saved name from a Resources "Songs" folder; an unknown name
		// makes Resources.Load return null, leaving the source with no clip to play.
		AudioClip trackSelect = (AudioClip)Resources.Load (("Songs/" +PlayerPrefs.GetString("SongSelected")),typeof(AudioClip));
		audio.clip = trackSelect;
		audio.Play();
		

		//hold image from button menu and set it over our background
		
		if(PlayerPrefs.GetString("backgroundSelected") != "merican_flag_1_0001")
		{
			// Runs for every saved name except "merican_flag_1_0001", which keeps the scene's own
			// sprite; a name with no sprite in the "backdrops" folder sets the sprite to null.
			background.GetComponent<Image>().sprite = Resources.Load(("backdrops/"+PlayerPrefs.GetString("backgroundSelected")), typeof(Sprite)) as Sprite;

		}
		
	
		
		superstarText.text = PlayerPrefs.GetString ("finalText");
		string fontSelectedString = PlayerPrefs.GetString("fontSelected");
		// Drops the last 19 characters of the saved font entry to get the resource name; an entry
		// shorter than 19 characters makes Substring throw, which ends Start before any effect is
		// set.
		fontSelectedString = fontSelectedString.Substring(0, fontSelectedString.Length - 19);
		superstarText.font = (Font)Resources.Load(("Fonts/"+fontSelectedString), typeof(Font));
		// Every tagged label gets the same text and font as the main label, so the labels match
		// whichever holder ends up active.
		GameObject[] tagObjects = GameObject.FindGameObjectsWithTag("SuperstarText");
		for(int i = 0; i < tagObjects.Length; i++)			
		{
			tagObjects[i].GetComponent<Text>().text = PlayerPrefs.GetString ("finalText");
			tagObjects[i].GetComponent<Text>().font = (Font)Resources.Load(("Fonts/"+fontSelectedString), typeof(Font));
			
			// Only these fonts get a different cap on best-fit size; every other font keeps the
			// cap already set on the label.
			if(fontSelectedString == "square_sans_serif_7"|| fontSelectedString == "Docker Three"){
				tagObjects[i].GetComponent<Text>().resizeTextMaxSize = 60;
			}
			if(fontSelectedString == "LeagueSpartan-Bold"){
				tagObjects[i].GetComponent<Text>().resizeTextMaxSize = 70;
			}
			if(fontSelectedString == "Castle Dracustein"){
				tagObjects[i].GetComponent<Text>().resizeTextMaxSize = 120;
			}
			if(fontSelectedString == "Bradley Gratis"){
				tagObjects[i].GetComponent<Text>().resizeTextMaxSize = 100;
			}
		}

		string tempStringForBackground = PlayerPrefs.GetString("backgroundSelected");
		string tempStringForEffect = PlayerPrefs.GetString("effectSelected");

		// Order: background flags first, then text holders for the same background, then effect
		// flags; the return timer starts last.
		_setBackround (tempStringForBackground);
		_setTexts (tempStringForBackground);
		_setEffects (tempStringForEffect);
		StartCoroutine (AnimationOver ());
	}

	/// <summary>
	/// Sets every flag in the list back to false, giving Start a known base before the saved
	/// choices are applied.
	/// </summary>
	private void _reset(){
		sparksOn = false;
		spotlightsOn = false;
		steamOn = false;
		singleFlashOn = false;
		movingBackground = false;

		explosionOn = false;
		steamSequence = false;

		secondBackground = false;
		laserCornerOn = false;

		staticScreen = false;
		backLightOff = false;

		topBottomSpotlights = false;
		greenFilterOn = false;
		shootSparksFromCorner = false;
		staticFramesOn = false;

		lowSmokeOn = false;
		bottomOnlySmoke = false;
		sparkImpactOn = false;
		lightningOn = false;
		blueFilterOn = false;

		animateBackground = false;

		loopSpotlights = false;
		coloredSparks = false;
		skyExplosionOn = false;

		steamSequenceBack = false;
		bottomCenterSparks = false;
		coloredSpotlights = false;
		firelineAndGlowOn = false;
		distortStatic = false;
		distortStaticandGrid = false;
		centerSparkExplosion = false;
		purpleFilterOn = false;
	}
	/// <summary>
	/// Raises only the flags tied to the given background; backgroundSet becomes true for any name,
	/// including one that matches no case.
	/// </summary>
	public void _setBackround(string pBackgroundSelected)
	{
		switch (pBackgroundSelected) 
		{
		case "dortedex_anim_mock_bg_blue_wave":
			singleFlashOn = true;
			movingBackground = true;
			break;

		case "dortedex_anim_mock_bg_fire_burst":
			secondBackground = true;
			break;

		case "dortedex_anim_mock_bg_green_x":
			staticScreen = true;
			backLightOff = true;
			greenFilterOn = true;
			staticFramesOn = true;
			break;

		case "dortedex_anim_mock_bg_ice":
			blueFilterOn = true;
			break;

		case "merican_flag_1_0001":
			animateBackground = true;
			break;

		case "dortedex_anim_mock_bg_red_circle":
			backLightOff = true;
			purpleFilterOn = true;
			break;
		}
		backgroundSet = true;
	}
	/// <summary>
	/// Each effect name turns on its own set of flags; "effect5" and "effect6" both raise
	/// laserCornerOn, and an unmatched name leaves every effect flag false.
	/// </summary>
	private void _setEffects(string pEffectSelected){
		switch (pEffectSelected) 
		{
		case "effect1":
			sparksOn 		 = true;
			spotlightsOn 	 = true;
			steamOn 		 = true;
			break;
		case "effect3":
			steamSequence 	 = true;
			explosionOn 	 = true;
			break;
		case "effect5":
			laserCornerOn	 = true;
			topBottomSpotlights		 = true;
			shootSparksFromCorner	 = true;
			break;
		case "effect2":
			lowSmokeOn 		 = true;
			bottomOnlySmoke 	 = true;
			sparkImpactOn 	 = true;
			lightningOn 		 = true;
			break;
		case "effect4":
			loopSpotlights 	 = true;
			coloredSparks 	 = true;
			skyExplosionOn = true;
			distortStatic = true;
			break;
		case "effect6":
			laserCornerOn	   = true;
			steamSequenceBack	 = true;
			bottomCenterSparks	 = true;
			coloredSpotlights	 = true;
			firelineAndGlowOn  = true;
			distortStaticandGrid = true;
			centerSparkExplosion = true;
			break;
		}
	}

	/// <summary>
	/// GameObject.Find only returns active objects, so each holder named in the chosen case must be
	/// active when this runs, or the call throws. Three cases switch off every holder but one; the
	/// others only turn one holder on and leave the rest as the scene has them.
	/// </summary>
	private void _setTexts(string pBackgroundSelected){
		switch (pBackgroundSelected) 
		{
		case "dortedex_anim_mock_bg_blue_wave":
			GameObject.Find("RegularText").SetActive(false);
			GameObject.Find("Background1TextHolder").SetActive(true);
			GameObject.Find("Background2TextHolder").SetActive(false);
			GameObject.Find("Background3TextHolder").SetActive(false);
			GameObject.Find("Background6TextHolder").SetActive(false);
			GameObject.Find("Background4TextHolder").SetActive(false);
			GameObject.Find("Background5TextHolder").SetActive(false);
			break;
			
		case "dortedex_anim_mock_bg_fire_burst":
			GameObject.Find("Background2TextHolder").SetActive(true);
			break;
			
		case "dortedex_anim_mock_bg_green_x":
			GameObject.Find("RegularText").SetActive(false);
			GameObject.Find("Background1TextHolder").SetActive(false);
			GameObject.Find("Background2TextHolder").SetActive(false);
			GameObject.Find("Background3TextHolder").SetActive(true);
			GameObject.Find("Background6TextHolder").SetActive(false);
			GameObject.Find("Background4TextHolder").SetActive(false);
			GameObject.Find("Background5TextHolder").SetActive(false);
			break;
			
		case "dortedex_anim_mock_bg_ice":
			GameObject.Find("RegularText").SetActive(false);
			GameObject.Find("Background1TextHolder").SetActive(false);
			GameObject.Find("Background2TextHolder").SetActive(false);
			GameObject.Find("Background3TextHolder").SetActive(false);
			GameObject.Find("Background6TextHolder").SetActive(true);
			GameObject.Find("Background4TextHolder").SetActive(false);
			GameObject.Find("Background5TextHolder").SetActive(false);
			break;

		case "merican_flag_1_0001":
			GameObject.Find("Background4TextHolder").SetActive(true);
			break; 
			
		case "dortedex_anim_mock_bg_red_circle":
			GameObject.Find("Background5TextHolder").SetActive(true);
			break;
		}
	}
	
	/// <summary>
	/// Waits videoLength seconds of scaled time; deactivating or destroying this object before then
	/// stops the coroutine, and the menu is not loaded.
	/// </summary>
	private IEnumerator AnimationOver(){
		yield return new WaitForSeconds(videoLength);
		Application.LoadLevel("MainMenu");
	}
}
