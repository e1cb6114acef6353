/*
 * Builds the entrance playback scene on wake from choices saved in PlayerPrefs. It swaps the menu
 * music for the chosen song, spawns the text prefab for the chosen background, sets the backdrop
 * sprite, and spawns the effect prefabs. Along the way it sets public flags that effect scripts
 * read in their own Awake. Awake runs as soon as Instantiate returns, so every flag must be
 * assigned before the prefab that reads it is spawned.
 */
using UnityEngine;
using UnityEngine.UI;

public class EBPlaybackController : MonoBehaviour {

	//Check if Background Has effects
	public bool purpleFilterOn, backLightOff, animateBackground, blueFilterOn, staticFramesOn, 
	greenFilterOn, staticScreen, secondBackground, movingBackground, singleFlashOn;

	//Check if Effect Has effects;
	public Transform effectsCanvas;
	/// <summary>
	/// Parent only for the Spotlight prefab in effect1. Every other spawned effect goes under
	/// effectsCanvas.
	/// </summary>
	public Transform backgroundCanvas;
	/// <summary>
	/// Parent for the background text prefab spawned in _setTexts.
	/// </summary>
	public Transform textContainer;

	private AudioSource audio;
	private Text superstarText;

	/// <summary>
	/// UI Image whose sprite is replaced by the backdrop named in backgroundSelected.
	/// </summary>
	public GameObject background;

	/// <summary>
	/// Effect flags set in _setEffects. DistWarpEffect reads distortStatic, distortStaticandGrid
	/// and lightningOn, together with singleFlashOn, to choose its loop.
	/// </summary>
	public bool distortStatic, distortStaticandGrid, lightningOn, steamSequenceBack;
	public bool laserCornerOn, steamSequence, loopSpotlights; 


	// Use this for initialization
	public void Awake () {
			
		//Load Background from Loaded Entrance 
		string backgroundSelected = PlayerPrefs.GetString("backgroundSelected");
		//Load Effect from Loaded Entrance 
		string effectSelected = PlayerPrefs.GetString("effectSelected");

		//Run Functions to play intended Background/Effect
		PlayMusic ();
		// The order matters. _setBackround sets background flags before _setEffects spawns the
		// scripts that read them.
		_setTexts (backgroundSelected);
		_setBackround (backgroundSelected);
		_setEffects (effectSelected);
	}


	public void _setBackround(string pBackgroundSelected){
		
		// The flag backdrop keeps the sprite the Image already has. Its case sets
		// animateBackground instead, which keeps AnimatedBackgroundEffect from hiding itself.
		if (pBackgroundSelected != "merican_flag_1_0001") {
			// Resources.Load returns null when no backdrops entry matches, and the as cast then
			// leaves the sprite null.
			background.GetComponent<Image> ().sprite = Resources.Load ("backdrops/" + pBackgroundSelected, typeof(Sprite)) as Sprite;
		}		
		// The flags set here reach effect scripts: backLightOff hides BackLightEffect,
		// movingBackground drives BackgroundEffect, and singleFlashOn feeds DistWarpEffect.
		switch (pBackgroundSelected) {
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
			// This background spawns its own static prefabs under effectsCanvas after setting its
			// flags, so they appear whichever effect is chosen.
			GameObject effect = Instantiate (Resources.Load("Effects/Static")) as GameObject;
			effect.transform.parent = effectsCanvas;
			effect = Instantiate (Resources.Load("Effects/Static Frames")) as GameObject;
			effect.transform.parent = effectsCanvas;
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

	}

	/// <summary>
	/// Spawns the text prefab for the background, then writes the saved finalText and font into its
	/// first Text and into every active object tagged SuperstarText.
	/// </summary>
	private void _setTexts(string pBackgroundSelected){

		GameObject textInstance = null;

		// backgroundSelected must be one of these six names, since the reparenting below
		// dereferences textInstance.
		switch (pBackgroundSelected) {
		case "dortedex_anim_mock_bg_blue_wave":
			textInstance = Instantiate (Resources.Load ("EB Texts/Background Text 1")) as GameObject;
			break;
		case "dortedex_anim_mock_bg_fire_burst":
			textInstance = Instantiate (Resources.Load ("EB Texts/Background Text 2")) as GameObject;
			break;
		case "dortedex_anim_mock_bg_green_x":
			textInstance = Instantiate (Resources.Load ("EB Texts/Background Text 3")) as GameObject;
			break;
		case "merican_flag_1_0001":
			textInstance = Instantiate (Resources.Load ("EB Texts/Background Text 4")) as GameObject;
			break;
		case "dortedex_anim_mock_bg_red_circle":
			textInstance = Instantiate (Resources.Load ("EB Texts/Background Text 5")) as GameObject;
			break;
		case "dortedex_anim_mock_bg_ice":
			textInstance = Instantiate (Resources.Load ("EB Texts/Background Text 6")) as GameObject;
			break;
		}

		textInstance.transform.parent = textContainer;

		superstarText = textInstance.GetComponentInChildren<Text> ();
		superstarText.text = PlayerPrefs.GetString ("finalText");
		string fNameString = PlayerPrefs.GetString ("fontSelected");
		// Drops the last 19 characters of the saved font name to get the Resources font name. For
		// example, a 25-character value keeps its first 6, and a value shorter than 19 characters
		// throws.
		fNameString = fNameString.Substring(0, fNameString.Length - 19);
		superstarText.font = (Font)Resources.Load ("Fonts/" + fNameString, typeof(Font));

		GameObject[] tagObjects = GameObject.FindGameObjectsWithTag("SuperstarText");
		
		for (int i = 0; i < tagObjects.Length; i++) {
			
			tagObjects[i].GetComponent<Text> ().text = PlayerPrefs.GetString ("finalText");
			tagObjects[i].GetComponent<Text> ().font = (Font)Resources.Load ("Fonts/" + fNameString, typeof(Font));

			// Only these four font names change resizeTextMaxSize (60, 70, 120 or 100). Every
			// other font keeps the size set on the prefab.
			if (fNameString == "square_sans_serif_7"  || fNameString == "Docker Three") {
				tagObjects [i].GetComponent<Text>().resizeTextMaxSize = 60;
			} 
			if (fNameString == "LeagueSpartan-Bold") {
				tagObjects [i].GetComponent<Text>().resizeTextMaxSize = 70;
			}
			if ( fNameString == "Castle Dracustein" ) {
				tagObjects [i].GetComponent<Text>().resizeTextMaxSize = 120;
			}
			if ( fNameString == "Bradley Gratis" ) {
				tagObjects [i].GetComponent<Text>().resizeTextMaxSize = 100;
			}
		}
	}

	
	/// <summary>
	/// Each case sets the flags its effect scripts read in Awake, then spawns its prefabs and
	/// reparents them. An unknown effect name spawns nothing, and a missing prefab makes the
	/// parenting line throw.
	/// </summary>
	private void _setEffects(string pEffectSelected){
		GameObject effect = null;
		switch (pEffectSelected) {
		case "effect1":
			effect = Instantiate (Resources.Load("Effects/Sparks")) as GameObject;
			effect.transform.parent = effectsCanvas;
			effect = Instantiate (Resources.Load("Effects/Steam")) as GameObject;
			effect.transform.parent = effectsCanvas;
			effect = Instantiate (Resources.Load("Effects/Spotlight")) as GameObject;
			effect.transform.parent = backgroundCanvas;
			effect = Instantiate (Resources.Load("Effects/Flash")) as GameObject;
			effect.transform.parent = effectsCanvas;
			break;
		case "effect2":
			// lightningOn affects DistWarpEffect only when the background has also set
			// singleFlashOn.
			lightningOn = true;
			effect = Instantiate (Resources.Load("Effects/Smoke - Low")) as GameObject;
			effect.transform.parent = effectsCanvas;
			effect = Instantiate (Resources.Load("Effects/Spotlight - Bottom Only")) as GameObject;
			effect.transform.parent = effectsCanvas;
			effect = Instantiate (Resources.Load("Effects/Sparks - Impact")) as GameObject;
			effect.transform.parent = effectsCanvas;
			effect = Instantiate (Resources.Load("Effects/Lightning")) as GameObject;
			effect.transform.parent = effectsCanvas;
			break;
		case "effect3":
			steamSequence = true;
			effect = Instantiate (Resources.Load("Effects/Steam Sequence")) as GameObject;
			effect.transform.parent = effectsCanvas;
			effect = Instantiate (Resources.Load("Effects/Explosion")) as GameObject;
			effect.transform.parent = effectsCanvas;
			break;
		case "effect4":
			// Sets distortStatic without lightningOn, so the Distortion prefab spawned below runs
			// its static-only loop.
			loopSpotlights = true;
			distortStatic = true;
			effect = Instantiate (Resources.Load("Effects/Spotlight - looping")) as GameObject;
			effect.transform.parent = effectsCanvas;
			effect = Instantiate (Resources.Load("Effects/Sparks - Colored")) as GameObject;
			effect.transform.parent = effectsCanvas;
			effect = Instantiate (Resources.Load("Effects/Text Explosion")) as GameObject;
			effect.transform.parent = effectsCanvas;
			effect = Instantiate (Resources.Load("Effects/Distortion")) as GameObject;
			effect.transform.parent = effectsCanvas;
			break;
		case "effect5":
			laserCornerOn = true;
			effect = Instantiate (Resources.Load("Effects/Lasers")) as GameObject;
			effect.transform.parent = effectsCanvas;
			effect = Instantiate (Resources.Load("Effects/Spotlight - Top & Bottom")) as GameObject;
			effect.transform.parent = effectsCanvas;
			effect = Instantiate (Resources.Load("Effects/Sparks - Shooting")) as GameObject;
			effect.transform.parent = effectsCanvas;
			break;
		case "effect6":
			laserCornerOn = true;
			steamSequenceBack = true;
			// Sets distortStaticandGrid but not distortStatic or lightningOn, so the Distortion
			// prefab spawned below runs its rings-and-grid loop.
			distortStaticandGrid = true;
			effect = Instantiate (Resources.Load("Effects/Lasers")) as GameObject;
			effect.transform.parent = effectsCanvas;
			effect = Instantiate (Resources.Load("Effects/Steam Sequence")) as GameObject;
			effect.transform.parent = effectsCanvas;
			effect = Instantiate (Resources.Load("Effects/Sparks - Bottom Center")) as GameObject;
			effect.transform.parent = effectsCanvas;
			effect = Instantiate (Resources.Load("Effects/Spotlight - Colored")) as GameObject;
			effect.transform.parent = effectsCanvas;
			effect = Instantiate (Resources.Load("Effects/Fire Line")) as GameObject;
			effect.transform.parent = effectsCanvas;
			effect = Instantiate (Resources.Load("Effects/Distortion")) as GameObject;
			effect.transform.parent = effectsCanvas;
			effect = Instantiate (Resources.Load("Effects/Sparks - Center")) as GameObject;
			effect.transform.parent = effectsCanvas;
			break;
		}
	}

	/// <summary>
	/// Pauses the persistent BackgroundMusic source if one exists. ChangeScene calls Play on it
	/// again when leaving for MainMenu.
	/// </summary>
	private void PlayMusic () {
		GameObject bgMusic = GameObject.Find("BackgroundMusic");
		if (bgMusic != null)
		{ 
			bgMusic.GetComponent<AudioSource>().Pause();
		}

		// Needs an AudioSource on this same object.
		audio = GetComponent<AudioSource>();
		AudioClip clip = new AudioClip ();
		// A SongSelected name with no matching Songs resource gives a null clip.
		clip = (AudioClip)Resources.Load ("Songs/" + PlayerPrefs.GetString("SongSelected"), typeof(AudioClip));
		audio.clip = clip;
		audio.Play ();
	}
}
