/*
 * Runs timed stage effects for an entrance scene. Each instance is set to one EffectType and waits
 * in Update until the PlayEntrance on the EntranceEffects object reports backgroundSet, then runs
 * Initialize once. Initialize reads the matching PlayEntrance flag and either deactivates this
 * GameObject, or looks up the scene objects it will drive, switches them off and starts a
 * coroutine. Each coroutine toggles those objects on a fixed schedule and then starts a fresh copy
 * of itself, so the cycle repeats while this component stays active. Spotlight swinging and
 * background z motion run per frame from Update instead, gated by flags that Initialize sets.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// All state is per instance. Separate instances interact only through the scene objects they find
/// by name or tag and switch on and off.
/// </summary>
public class EffectsPlayer : MonoBehaviour {

	/// <summary>
	/// Selects the branch that Initialize runs. For LoopingSpotlights, AnimatedBack and BackLight
	/// the class only decides whether this GameObject stays active. No coroutine or per-frame work
	/// is started for those three.
	/// </summary>
	public enum EffectType{Sparks,Spotlights, Steam, Flash, Background, Explosion,SteamSequence, SecondBackground, 
		Lasers, Static, BackLight, TopBottomSpotlights,Filter, ShootingSparks, StaticFrames, LowSmoke, BottomOnlySpotlight, 
		SparkImpact, Lightning, distWarp, AnimatedBack, LoopingSpotlights, ColoredSparks, TextExplosion, BottomCenterSparks, 
		ColoredSpotlights, FireLine, CenterSparkExplosion};
	/// <summary>
	/// Must be set before the first Update after backgroundSet. Update calls Initialize only once,
	/// so a later change to type has no effect.
	/// </summary>
	public EffectType type;

	/// <summary>
	/// Object groups that Initialize fills and the coroutines step through by index. Several effect
	/// types reuse the same array: sparks holds objects tagged sparks, sparksSpray or sparkImpact,
	/// depending on type.
	/// </summary>
	GameObject[]sparks;
	GameObject[]impactSparks;
	GameObject[]spotlights;
	GameObject[]steam;
	GameObject[]explosion;
	GameObject[]lasers;
	GameObject[]shootSparks;
	GameObject[]staticFrames;
	GameObject[]lowSmoke;
	GameObject[]lightning;
	GameObject[]distortion;


	/// <summary>
	/// Single targets, each driven by one effect type. background is also read by Explosions and
	/// moveBackground.
	/// </summary>
	GameObject distortionAnimation;
	GameObject flash;
	GameObject background;
	GameObject centerSpark;
	GameObject firelineAndGlow;
	GameObject staticWave;
	GameObject bottomSpotLight;
	GameObject filter;
	GameObject backLight;

	/// <summary>
	/// Direction flag for moveSpotlights, shared by every spotlight. The first light to pass its
	/// limit flips it for all of them.
	/// </summary>
	bool rotateUp = false;
	bool spotlightsRotate = false;
	/// <summary>
	/// Counts the reversals at the upper limit made by lights whose x scale is not 1. It selects
	/// the swing speed in moveSpotlights and wraps back to 0 at 4.
	/// </summary>
	int timesGoneUp = 0;
	/// <summary>
	/// Direction of moveBackground: false moves z down toward -43, true moves it back up toward 0.
	/// </summary>
	bool movingBack = false;
	bool movingBackground = false;
	/// <summary>
	/// Set on entry to Initialize, so Update calls it once and starts the per-frame motion only
	/// afterwards.
	/// </summary>
	bool initCalled = false;

	/// <summary>
	/// Each branch follows one pattern: check a flag on the PlayEntrance of EntranceEffects, then
	/// either deactivate this GameObject, or fetch the targets, deactivate them and start the
	/// type's coroutine. Targets are fetched before they are deactivated because GameObject.Find
	/// and FindGameObjectsWithTag return only active objects. Once a target is off, it can be
	/// reached only through the fields kept here.
	/// </summary>
	public void Initialize(){
		initCalled = true;
		// Fetched for every type, so Explosions can use it even when type is not Background. The
		// SecondBackground branch later repoints it.
		background = GameObject.FindGameObjectWithTag ("background");
		switch (type) {
		case EffectType.Sparks:
			if(GameObject.Find("EntranceEffects").GetComponent<PlayEntrance>().sparksOn){
				// Every object tagged sparks is kept. Sparks() loops over all of them, so any
				// count works, including zero.
				sparks = GameObject.FindGameObjectsWithTag ("sparks");
				StartCoroutine (Sparks ());
			}else{
				gameObject.SetActive(false);
			}
			break;
		case EffectType.ColoredSparks:
			if(GameObject.Find("EntranceEffects").GetComponent<PlayEntrance>().coloredSparks){
				// ColoredSparks() indexes sparks[0] and sparks[1], so at least two sparksSpray
				// objects are needed. Any number of shootingColoredSparks objects works, because
				// they are only looped over.
				shootSparks = GameObject.FindGameObjectsWithTag("shootingColoredSparks");
				sparks = GameObject.FindGameObjectsWithTag("sparksSpray");
				for(int i=0;i<shootSparks.Length;i++){
					shootSparks[i].SetActive(false);
				}
				for(int i = 0;i<sparks.Length;i++){
					sparks[i].SetActive(false);
				}
				StartCoroutine(ColoredSparks());
			}else{
				gameObject.SetActive(false);
			}
			break;
		case EffectType.CenterSparkExplosion:
			if(GameObject.Find("EntranceEffects").GetComponent<PlayEntrance>().centerSparkExplosion){
				// Hidden straight away; ExplodeCenterSparks shows it after its first 4.2 s wait.
				centerSpark = GameObject.Find("CenterSparkHolder");
				centerSpark.SetActive(false);
				StartCoroutine(ExplodeCenterSparks());
			}else{
				gameObject.SetActive(false);
			}
			break;
		case EffectType.BottomCenterSparks:
			if(GameObject.Find("EntranceEffects").GetComponent<PlayEntrance>().bottomCenterSparks){
				// The tag lookup only fixes the array length, which must be at least four. Slots 0
				// to 3 are then replaced by named objects, so the coroutine's index order does not
				// depend on the order the tag search returns. Any extra tagged objects keep their
				// slots and are only switched off by the loops. Most branches below use this same
				// pattern.
				shootSparks = GameObject.FindGameObjectsWithTag ("bottomCenterSparks");
				shootSparks[0] = GameObject.Find("WhiteSparksLeft");
				shootSparks[1] = GameObject.Find("WhiteSparksRight");
				shootSparks[2] = GameObject.Find("SparkFlashHolder");
				shootSparks[3] = GameObject.Find("PinkColoredSparkExplosion");
				for(int i = 0;i<shootSparks.Length;i++){
					shootSparks[i].SetActive(false);
				}
				StartCoroutine(ShootBottomCenterSparks());
			}else{
				gameObject.SetActive(false);
			}
			break;
		case EffectType.Spotlights:
			if (GameObject.Find ("EntranceEffects").GetComponent<PlayEntrance>().spotlightsOn) {
				// No coroutine here: Update calls moveSpotlights every frame while
				// spotlightsRotate is true.
				spotlights = GameObject.FindGameObjectsWithTag ("spotlight");
				spotlightsRotate = true;
			} else {
				spotlightsRotate = false;
				gameObject.SetActive(false);
			}

			break;
		case EffectType.Filter:
			// Green takes priority over blue, and the unused filters are switched off by name. If
			// only purpleFilterOn is set, no branch matches: no filter is switched off and this
			// GameObject stays active.
			if(GameObject.Find("EntranceEffects").GetComponent<PlayEntrance>().greenFilterOn){
				filter = GameObject.Find("GreenColorFilter");
				GameObject.Find("BlueColorFilter").SetActive(false);
				GameObject.Find("PurpleColorFilter").SetActive(false);
				StartCoroutine(FlashRedFilter());
			}else if(GameObject.Find("EntranceEffects").GetComponent<PlayEntrance>().blueFilterOn){
				filter = GameObject.Find("BlueColorFilter");
				GameObject.Find("GreenColorFilter").SetActive(false);
				GameObject.Find("PurpleColorFilter").SetActive(false);
				StartCoroutine(FlashFilter());
			}else if(!GameObject.Find("EntranceEffects").GetComponent<PlayEntrance>().blueFilterOn
			   && !GameObject.Find("EntranceEffects").GetComponent<PlayEntrance>().greenFilterOn
				&& !GameObject.Find("EntranceEffects").GetComponent<PlayEntrance>().purpleFilterOn){
				// With no filter flag set, green and blue are hidden. Purple is left as it is, and
				// this GameObject stays active.
				GameObject.Find("GreenColorFilter").SetActive(false);
				GameObject.Find("BlueColorFilter").SetActive(false);
			}
			break;
		case EffectType.TopBottomSpotlights:
			if(GameObject.Find("EntranceEffects").GetComponent<PlayEntrance>().topBottomSpotlights){
				// Same tag-then-name pattern; needs at least two topBottomSpotlight objects.
				spotlights = GameObject.FindGameObjectsWithTag("topBottomSpotlight");
				spotlights[0] = GameObject.Find("TopWhiteLight");
				spotlights[1] = GameObject.Find("BottomWhiteLight");
				for(int i=0;i<spotlights.Length;i++){
					spotlights[i].SetActive(false);
				}
				StartCoroutine(MoveTopBottomSpotlights());
			}else{
				gameObject.SetActive(false);
			}
			break;
		case EffectType.ColoredSpotlights:
			if(GameObject.Find("EntranceEffects").GetComponent<PlayEntrance>().coloredSpotlights){
				// Needs at least two coloredSpotlights objects.
				spotlights = GameObject.FindGameObjectsWithTag("coloredSpotlights");
				spotlights[0] = GameObject.Find("BottomPinkLight");
				spotlights[1] = GameObject.Find("BottomYellowLight");
				for(int i=0;i<spotlights.Length;i++){
					spotlights[i].SetActive(false);
				}
				StartCoroutine(ColoredBottomSpotlights());
			}else{
				gameObject.SetActive(false);
			}
			break;
		case EffectType.LoopingSpotlights:
			// Only an on/off gate; nothing further is started here.
			if(!GameObject.Find("EntranceEffects").GetComponent<PlayEntrance>().loopSpotlights){
				gameObject.SetActive(false);
			}
			break;
		case EffectType.LowSmoke:
			if (GameObject.Find ("EntranceEffects").GetComponent<PlayEntrance>().lowSmokeOn) {
				// Needs at least two lowSmoke objects.
				lowSmoke = GameObject.FindGameObjectsWithTag ("lowSmoke");
				lowSmoke[0] = GameObject.Find ("smokeBottom");
				lowSmoke[1] = GameObject.Find ("smokeTop");
				for (int i=0; i < lowSmoke.Length; i++) {
					lowSmoke [i].SetActive (false);
				}
				StartCoroutine (LowSmoke ());
			} else {
				gameObject.SetActive(false);
			}

			break;
		case EffectType.SparkImpact:
			if (GameObject.Find ("EntranceEffects").GetComponent<PlayEntrance>().sparkImpactOn) {
				// Needs at least two sparkImpact objects.
				sparks = GameObject.FindGameObjectsWithTag ("sparkImpact");
				sparks[0] = GameObject.Find ("Sparks1");
				sparks[1] = GameObject.Find ("Sparks2");
				for (int i=0; i < sparks.Length; i++) {
					sparks [i].SetActive (false);
				}
				StartCoroutine (SparkImpact ());
			} else {
				gameObject.SetActive(false);
			}

			break;
		case EffectType.TextExplosion:
			if (GameObject.Find ("EntranceEffects").GetComponent<PlayEntrance>().skyExplosionOn) {
				// Needs at least three skyExplosion objects.
				explosion = GameObject.FindGameObjectsWithTag ("skyExplosion");
				explosion [0] = GameObject.Find ("BigSkyExplosion");
				explosion [1] = GameObject.Find ("SparksImpactBottomLeft");
				explosion [2] = GameObject.Find ("SparksImpactTopRight");
				for (int i=0; i < explosion.Length; i++) {
					explosion [i].SetActive (false);
				}
				StartCoroutine (TextExplode ());
			} else {
				gameObject.SetActive (false);
			}

			break;
		case EffectType.Lightning:
			if (GameObject.Find ("EntranceEffects").GetComponent<PlayEntrance>().lightningOn) {
				// Needs at least four lightning objects.
				lightning = GameObject.FindGameObjectsWithTag ("lightning");
				lightning [0] = GameObject.Find ("LightningTop");
				lightning [1] = GameObject.Find ("LightningBottom");
				lightning [2] = GameObject.Find ("LightningLongRight");
				lightning [3] = GameObject.Find ("LightningLongLeft");
				for (int i=0; i < lightning.Length; i++) {
					lightning [i].SetActive (false);
				}
				StartCoroutine (Lightning ());
			} else {
				gameObject.SetActive (false);
			}

			break;
		case EffectType.StaticFrames:
			// This type is gated on staticFramesOn, which the green_x backdrop sets.
			if(GameObject.Find ("EntranceEffects").GetComponent<PlayEntrance>().staticFramesOn){
				// Needs at least two staticFrames objects.
				staticFrames = GameObject.FindGameObjectsWithTag("staticFrames");
				staticFrames[0] = GameObject.Find ("NoSignal");
				staticFrames[1] = GameObject.Find ("Distortion1");
				for(int i=0;i<staticFrames.Length;i++){
					staticFrames[i].SetActive(false);
				}
				StartCoroutine(ShowStaticFrames());
			}else{
				gameObject.SetActive(false);
			}
			break;
		case EffectType.Steam:
			if (GameObject.Find ("EntranceEffects").GetComponent<PlayEntrance>().steamOn) {
				// Steam() switches every steam-tagged object together, so any count works.
				steam = GameObject.FindGameObjectsWithTag ("steam");
				StartCoroutine (Steam ());
			} else {
				gameObject.SetActive(false);
			}

			break;
		case EffectType.FireLine:
			if (GameObject.Find ("EntranceEffects").GetComponent<PlayEntrance>().firelineAndGlowOn) {
				// ShowFireLine switches Fireline off itself on its first step.
				firelineAndGlow = GameObject.Find ("Fireline");
				StartCoroutine (ShowFireLine ());
			} else {
				gameObject.SetActive(false);
			}

			break;
		case EffectType.Static:
			if (GameObject.Find ("EntranceEffects").GetComponent<PlayEntrance>().staticScreen) {
				// StaticWave shows it immediately, then alternates 3 s on and 3 s off.
				staticWave = GameObject.Find ("StaticWave");
				StartCoroutine (StaticWave ());
			} else {
				gameObject.SetActive(false);
			}
			break;
		case EffectType.AnimatedBack:
			// Only an on/off gate; nothing further is started here.
			if(!GameObject.Find("EntranceEffects").GetComponent<PlayEntrance>().animateBackground){
				gameObject.SetActive(false);
			}
			break;
		case EffectType.BottomOnlySpotlight:
			// This branch is gated on the bottomOnlySmoke flag, not on a spotlight flag.
			if(GameObject.Find("EntranceEffects").GetComponent<PlayEntrance>().bottomOnlySmoke){
				bottomSpotLight = GameObject.Find("BottomOnlyWhiteLight");
				StartCoroutine(BottomOnlyWhiteLight());
			}else{
				gameObject.SetActive(false);
			}
			break;
		case EffectType.Flash:
			// lightningOn picks the schedule. With it, LightningFlashFilter gives two 0.1 s
			// flashes per 10 s. Without it, Flash gives one 0.2 s flash every 5.2 s.
			if (GameObject.Find ("EntranceEffects").GetComponent<PlayEntrance>().singleFlashOn && GameObject.Find ("EntranceEffects").GetComponent<PlayEntrance>().lightningOn) {
				flash = GameObject.FindGameObjectWithTag ("singleFlash");
				StartCoroutine (LightningFlashFilter ());
			} else if (GameObject.Find ("EntranceEffects").GetComponent<PlayEntrance>().singleFlashOn && !GameObject.Find ("EntranceEffects").GetComponent<PlayEntrance>().lightningOn) {
				flash = GameObject.FindGameObjectWithTag ("singleFlash");
				StartCoroutine (Flash ());
			} else {
				gameObject.SetActive(false);
			}

			break;
		case EffectType.distWarp:
			// Checks the same flag pair as Flash first, then distortStatic, then
			// distortStaticandGrid. Only the first match runs.
			if(GameObject.Find ("EntranceEffects").GetComponent<PlayEntrance>().singleFlashOn && GameObject.Find ("EntranceEffects").GetComponent<PlayEntrance>().lightningOn){
				distortion = GameObject.FindGameObjectsWithTag("distortion");
				distortion[0] = GameObject.Find ("Static");
				distortion[1] = GameObject.Find ("DistWarp2");
				// The ring-and-grid objects are hidden by name so they stay off in this variant.
				// Static and DistWarp2 go off in the loop below.
				GameObject.Find ("StaticDistort").SetActive(false);
				GameObject.Find ("Rings").SetActive(false);
				GameObject.Find ("Grid").SetActive(false);
				for(int i=0;i<distortion.Length;i++){
					distortion[i].SetActive(false);
				}
				StartCoroutine(DistortWarp());

			}else if(GameObject.Find ("EntranceEffects").GetComponent<PlayEntrance>().distortStatic){
				// Static is the only target here. The other distortion objects are left as they
				// are.
				distortionAnimation = GameObject.Find ("Static");
				distortionAnimation.SetActive(false);
				StartCoroutine(StaticDistort());

			}else if(GameObject.Find ("EntranceEffects").GetComponent<PlayEntrance>().distortStaticandGrid){
				// Needs at least three distortionGrid objects.
				distortion = GameObject.FindGameObjectsWithTag("distortionGrid");
				distortion[0] = GameObject.Find("StaticDistort");
				distortion[1] = GameObject.Find ("Rings");
				distortion[2] = GameObject.Find ("Grid");
				for(int i=0;i<distortion.Length;i++){
					distortion[i].SetActive(false);
				}
				StartCoroutine(DistortRingsAndGrid());
			}else{
				gameObject.SetActive(false);
			}
			break;

		case EffectType.ShootingSparks:
			if(GameObject.Find ("EntranceEffects").GetComponent<PlayEntrance>().shootSparksFromCorner){
				// Needs at least four shootingSparks objects.
				shootSparks = GameObject.FindGameObjectsWithTag("shootingSparks");
				shootSparks[0] = GameObject.Find ("SparksBottomLeft");
				shootSparks[1] = GameObject.Find ("SparksBottomRight");
				shootSparks[2] = GameObject.Find ("SparksTopRight");
				shootSparks[3] = GameObject.Find ("SparksTopLeft");
				for(int i=0;i<shootSparks.Length;i++){
					shootSparks[i].SetActive(false);
				}
				StartCoroutine(ShootSparksFromCorners());
			}else{
				gameObject.SetActive(false);
			}
			break;

		case EffectType.BackLight:
			// Inverted gate: backLightOff deactivates this object. Otherwise nothing is started.
			if(GameObject.Find ("EntranceEffects").GetComponent<PlayEntrance>().backLightOff){
				gameObject.SetActive(false);
			}
				break;

		case EffectType.Explosion:
			if (GameObject.Find ("EntranceEffects").GetComponent<PlayEntrance>().explosionOn) {
				// Back Effects supplies the Image whose alpha Explosions pulses. Explosions checks
				// it for null, so the blasts still run if the object is absent.
				backLight = GameObject.Find("Back Effects");
				// Needs at least three explosion objects.
				explosion = GameObject.FindGameObjectsWithTag ("explosion");
				explosion[0] = GameObject.Find ("middleExplosion");
				explosion[1] = GameObject.Find ("bigExplosion");
				explosion[2] = GameObject.Find ("Sidexplosion");
				for (int i=0; i < explosion.Length; i++) {
					explosion [i].SetActive (false);
				}
				StartCoroutine (Explosions ());
			} else {
				gameObject.SetActive(false);
			}

			break;
		case EffectType.SteamSequence:
			// steamSequence and steamSequenceBack are tested independently. If both are set, both
			// coroutines run at once over the same steam array. If neither is set, the else-if
			// below deactivates the object.
			if (GameObject.Find ("EntranceEffects").GetComponent<PlayEntrance>().steamSequence) {
				// Needs at least eight steamSequence objects, placed in left/right pairs at
				// indices 0-1, 2-3, 4-5 and 6-7.
				steam = GameObject.FindGameObjectsWithTag ("steamSequence");
				steam [0] = GameObject.Find ("SteamL1");
				steam [1] = GameObject.Find ("SteamR1");
				steam [2] = GameObject.Find ("SteamL2");
				steam [3] = GameObject.Find ("SteamR2");
				steam [4] = GameObject.Find ("SteamL3");
				steam [5] = GameObject.Find ("SteamR3");
				steam [6] = GameObject.Find ("SteamL4");
				steam [7] = GameObject.Find ("SteamR4");
				for (int i=0; i < steam.Length; i++) {
					steam [i].SetActive (false);
				}
				StartCoroutine (SteamSequence ());
			}
			if (GameObject.Find ("EntranceEffects").GetComponent<PlayEntrance>().steamSequenceBack) {
				// The lookup is repeated so this branch also works when steamSequence is off.
				steam = GameObject.FindGameObjectsWithTag ("steamSequence");
				steam [0] = GameObject.Find ("SteamL1");
				steam [1] = GameObject.Find ("SteamR1");
				steam [2] = GameObject.Find ("SteamL2");
				steam [3] = GameObject.Find ("SteamR2");
				steam [4] = GameObject.Find ("SteamL3");
				steam [5] = GameObject.Find ("SteamR3");
				steam [6] = GameObject.Find ("SteamL4");
				steam [7] = GameObject.Find ("SteamR4");
				for (int i=0; i < steam.Length; i++) {
					steam [i].SetActive (false);
				}
				StartCoroutine (SteamSequenceBack ());
			} else if (!GameObject.Find ("EntranceEffects").GetComponent<PlayEntrance>().steamSequence
			          && !GameObject.Find ("EntranceEffects").GetComponent<PlayEntrance>().steamSequenceBack) {
				gameObject.SetActive(false);
			}
			break;
		case EffectType.Lasers:
			// laserCornerOn with steamSequenceBack selects the pink and yellow set and
			// LasersWithCenter. laserCornerOn without steamSequenceBack selects the green and red
			// set and Lasers. The two blocks test steamSequenceBack oppositely, so they never both
			// run.
			if (GameObject.Find ("EntranceEffects").GetComponent<PlayEntrance>().laserCornerOn && GameObject.Find ("EntranceEffects").GetComponent<PlayEntrance>().steamSequenceBack) {
				lasers = GameObject.FindGameObjectsWithTag ("pinklaser");
				lasers [0] = GameObject.Find ("LasersPinkRight");
				lasers [1] = GameObject.Find ("LasersPinkLeft");
				lasers [2] = GameObject.Find ("LasersYellowCenter");
				for (int i=0; i < lasers.Length; i++) {
					lasers [i].SetActive (false);
				}
				StartCoroutine (LasersWithCenter ());
			}
			if (GameObject.Find ("EntranceEffects").GetComponent<PlayEntrance>().laserCornerOn && !GameObject.Find ("EntranceEffects").GetComponent<PlayEntrance>().steamSequenceBack) {
				lasers = GameObject.FindGameObjectsWithTag ("lasers");
				lasers [0] = GameObject.Find ("LasersGreenRight");
				lasers [1] = GameObject.Find ("LasersGreenLeft");
				lasers [2] = GameObject.Find ("LasersRedLeft");
				lasers [3] = GameObject.Find ("LasersRedRight");
				// The pink and yellow lasers are hidden by name, so they stay off while the green
				// and red set runs.
				GameObject.Find ("LasersPinkRight").SetActive (false);
				GameObject.Find ("LasersPinkLeft").SetActive (false);
				GameObject.Find ("LasersYellowCenter").SetActive (false);
				for (int i=0; i < lasers.Length; i++) {
					lasers [i].SetActive (false);
				}
				StartCoroutine (Lasers ());
			} else if (!GameObject.Find ("EntranceEffects").GetComponent<PlayEntrance>().laserCornerOn) {
				gameObject.SetActive(false);
			}
			break;
		case EffectType.Background:
			if (GameObject.Find ("EntranceEffects").GetComponent<PlayEntrance>().movingBackground) {
				// While movingBackground is true, Update shifts this object's z each frame through
				// moveBackground.
				background = GameObject.FindGameObjectWithTag ("background");
				movingBackground = true;
			} else {
				movingBackground = false;
			}
			break;
		case EffectType.SecondBackground:
			if (GameObject.Find ("EntranceEffects").GetComponent<PlayEntrance>().secondBackground) {
				// The second background gets a sprite loaded from Resources, and the Background
				// object is switched off. The background field is repointed to FlashBackground, so
				// Explosions moves that object instead.
				GameObject secondBackground = GameObject.Find ("SecondBackground");
				GameObject.Find ("Background").SetActive (false);
				background = GameObject.Find ("FlashBackground");
				secondBackground.GetComponent<Image>().sprite = 
				Resources.Load ("backdrops/wwe_anim_mock_bg_fire_burst", typeof(Sprite)) as Sprite;
			} else {
				// Without the flag, the second background is hidden.
				GameObject.Find ("SecondBackground").SetActive(false);
			}
			break;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Polls every frame until backgroundSet becomes true. initCalled limits this to one
		// Initialize call.
		if (GameObject.Find ("EntranceEffects").GetComponent<PlayEntrance> ().backgroundSet && !initCalled) {
			Initialize ();
		}
		if (initCalled) {
			// Exact comparison, so any other time scale freezes the per-frame motion, including 0.
			// The coroutines' WaitForSeconds also runs on scaled time.
			if(Time.timeScale == 1f){
				if(spotlightsRotate){
					moveSpotlights();
				}
				if(movingBackground){
					moveBackground();
				}
			}
		}
	}

	/// <summary>
	/// Swings each spotlight by adding speed to, or subtracting it from, the raw z component of its
	/// local rotation quaternion, once per call. There is no frame-time scaling. Lights with
	/// localScale.x == 1 move opposite to lights with any other x scale. The limits are z &gt; 0.2
	/// and z &lt; -0.4.
	/// </summary>
	private void moveSpotlights(){
		float speed = 0.004f;
		// Speed depends on how many reversals at the upper limit have been counted: 0.004 for
		// counts 0 and 1, and 0.010 for counts 2 and 3. At 4 the count resets and the speed
		// returns to 0.004, giving two slow swings and then two fast ones.
		if (timesGoneUp >= 2 && timesGoneUp < 4) {
			speed = 0.010f;
		}
		if (timesGoneUp >= 4) {
			speed = 0.004f;
			timesGoneUp = 0;
		}
		// While rotateUp is set, unit-scale lights increase z toward 0.2 and the other lights
		// decrease z toward -0.4. Example: at speed 0.004 from z = 0, 51 calls reach 0.204 and
		// clear rotateUp.
		if (rotateUp) {
			for (int i = 0; i < spotlights.Length; i++) {
				if (spotlights [i].transform.localScale.x == 1) {
					spotlights [i].transform.localRotation = new Quaternion (spotlights[i].transform.localRotation.x,
						spotlights[i].transform.localRotation.y, spotlights [i].transform.localRotation.z + speed,
						spotlights[i].transform.localRotation.w);
					// Whichever light reaches its limit first flips the shared flag for all
					// lights, so they reverse together.
					if (spotlights [i].transform.localRotation.z > 0.2f) {
						rotateUp = false;
					}
				} else {
					spotlights [i].transform.localRotation = new Quaternion (spotlights[i].transform.localRotation.x,
						spotlights[i].transform.localRotation.y, spotlights [i].transform.localRotation.z - speed,
						spotlights[i].transform.localRotation.w);
					if (spotlights [i].transform.localRotation.z < -0.4f) {
						rotateUp = false;
					}
				}
			}
		} else {
			for (int i = 0; i < spotlights.Length; i++) {
				if (spotlights [i].transform.localScale.x == 1) {
					spotlights[i].transform.localRotation = new Quaternion (spotlights[i].transform.localRotation.x,
						spotlights[i].transform.localRotation.y, spotlights [i].transform.localRotation.z - speed,
						spotlights[i].transform.localRotation.w);
					if (spotlights [i].transform.localRotation.z < -0.4f) {
						rotateUp = true;
					}
				} else {
					spotlights[i].transform.localRotation = new Quaternion (spotlights[i].transform.localRotation.x,
						spotlights[i].transform.localRotation.y, spotlights [i].transform.localRotation.z + speed,
						spotlights[i].transform.localRotation.w);
					// timesGoneUp increases only here. If several non-unit-scale lights cross 0.2
					// in one pass, it rises by more than one, because the branch was chosen before
					// the loop.
					if (spotlights [i].transform.localRotation.z > 0.2f) {
						rotateUp = true;
						timesGoneUp++;
					}
				}
			}
		}
	}

	/// <summary>
	/// Moves background along local z by 0.5 per call: down until z &lt; -43, then up until z &gt;
	/// 0, then down again. Example from z = 0: the first leg takes 87 calls (z = -43.5) and the
	/// return takes 88 calls (z = 0.5).
	/// </summary>
	private void moveBackground(){
		if (!movingBack) {
			background.transform.localPosition = new Vector3 (background.transform.localPosition.x, 
         	background.transform.localPosition.y, background.transform.localPosition.z - 0.5f);
			if (background.transform.localPosition.z < -43f) {
				movingBack = true;
			}
		} else {
			background.transform.localPosition = new Vector3 (background.transform.localPosition.x, 
          	background.transform.localPosition.y, background.transform.localPosition.z + 0.5f);
			if (background.transform.localPosition.z > 0) {
				movingBack = false;
			}
		}
	}

	/// <summary>
	/// 10 s cycle: the top light comes on at 0 s, the bottom light at 4.5 s, the bottom light is
	/// re-toggled at 6 s, and all go off at 10 s. The next copy switches the top light back on in
	/// that same frame.
	/// </summary>
	IEnumerator MoveTopBottomSpotlights(){
		spotlights [0].SetActive (true);
		yield return new WaitForSeconds(4.5f);
		spotlights [1].SetActive (true);
		yield return new WaitForSeconds(1.5f);
		// Turning an object off and on within one frame makes Unity call its components' OnDisable
		// and then OnEnable, restarting whatever they do on enable. Many coroutines below use the
		// same toggle.
		spotlights [1].SetActive (false);
		spotlights [1].SetActive (true);
		yield return new WaitForSeconds(4f);
		for(int i=0;i<spotlights.Length;i++){
			spotlights[i].SetActive(false);
		}
		// Each cycle is chained by starting a new coroutine rather than looping. The new one runs
		// up to its first yield at once. No Coroutine handle is stored, so the chain ends only
		// when the object is deactivated or all its coroutines are stopped.
		StartCoroutine(MoveTopBottomSpotlights());
	}
	/// <summary>
	/// 10 s cycle: pink light at 3.5 s, yellow light at 9 s, both off at 10 s.
	/// </summary>
	IEnumerator ColoredBottomSpotlights(){
		yield return new WaitForSeconds(3.5f);
		spotlights[0].SetActive(true);
		yield return new WaitForSeconds(5.5f);
		spotlights[1].SetActive(true);
		yield return new WaitForSeconds(1f);
		for(int i=0;i<spotlights.Length;i++){
			spotlights[i].SetActive(false);
		}
		StartCoroutine(ColoredBottomSpotlights());
	}

	/// <summary>
	/// 10 s cycle: both smoke objects are on from the start, restarted at 5 s, and switched off at
	/// 10 s, then straight back on in the next copy.
	/// </summary>
	IEnumerator LowSmoke(){
		lowSmoke[0].SetActive(true);
		lowSmoke[1].SetActive(true);
		yield return new WaitForSeconds(5f);
		lowSmoke[0].SetActive(false);
		lowSmoke[1].SetActive(false);
		lowSmoke[0].SetActive(true);
		lowSmoke[1].SetActive(true);
		yield return new WaitForSeconds(5f);

		for(int i=0;i<lowSmoke.Length;i++){
			lowSmoke[i].SetActive(false);
		}
		StartCoroutine(LowSmoke());
	}

	/// <summary>
	/// 10 s cycle: Static comes on at 1 s and is restarted at 7 s. DistWarp2 comes on at 9 s and is
	/// restarted at 10 s. Every entry is then switched off in that same frame, before the next copy
	/// starts.
	/// </summary>
	IEnumerator DistortWarp(){
		yield return new WaitForSeconds(1f);
		distortion [0].SetActive (true);
		yield return new WaitForSeconds(6f);
		distortion [0].SetActive (false);
		distortion [0].SetActive (true);
		yield return new WaitForSeconds(2f);
		distortion [1].SetActive (true);
		yield return new WaitForSeconds(1f);
		distortion [1].SetActive (false);
		distortion [1].SetActive (true);
		for(int i=0;i<distortion.Length;i++){
			distortion[i].SetActive(false);
		}
		StartCoroutine (DistortWarp());
	}

	/// <summary>
	/// 10 s cycle: the big explosion at 2.4 s, replaced by the two impact sparks at 4.2 s, back to
	/// the big explosion at 8.4 s, the sparks again at 9.4 s, and all off at 10 s.
	/// </summary>
	IEnumerator TextExplode(){
		yield return new WaitForSeconds (2.4f);
		explosion [0].SetActive (true);
		yield return new WaitForSeconds(1.8f);
		explosion [0].SetActive (false);
		explosion [1].SetActive (true);
		explosion [2].SetActive (true);
		yield return new WaitForSeconds(4.2f);
		explosion [0].SetActive (true);
		explosion [1].SetActive (false);
		explosion [2].SetActive (false);
		yield return new WaitForSeconds(1f);
		explosion [0].SetActive (false);
		explosion [1].SetActive (true);
		explosion [2].SetActive (true);
		yield return new WaitForSeconds(0.6f);
		for (int i=0; i < explosion.Length; i++) {
			explosion [i].SetActive (false);
		}
		StartCoroutine (TextExplode ());
	}

	/// <summary>
	/// 10 s cycle: on at 1 s, restarted at 2 s and at 8 s, off at 10 s.
	/// </summary>
	IEnumerator StaticDistort(){
		yield return new WaitForSeconds(1f);
		distortionAnimation.SetActive (true);
		yield return new WaitForSeconds(1f);
		distortionAnimation.SetActive (false);
		distortionAnimation.SetActive (true);
		yield return new WaitForSeconds(6f);
		distortionAnimation.SetActive (false);
		distortionAnimation.SetActive (true);
		yield return new WaitForSeconds(2f);
		distortionAnimation.SetActive (false);
		StartCoroutine (StaticDistort ());

	}

	/// <summary>
	/// 10 s cycle: StaticDistort on at 2 s, replaced by Rings at 4 s, StaticDistort again at 7.7 s
	/// with Rings still on, Grid toggled at 8.7 s, StaticDistort and Rings off at 10 s. Grid is
	/// never switched off here, so after its first turn it stays on apart from the one-frame
	/// toggle.
	/// </summary>
	IEnumerator DistortRingsAndGrid(){
		yield return new WaitForSeconds(2f);
		distortion [0].SetActive (true);
		yield return new WaitForSeconds(2f);
		distortion [0].SetActive (false);
		distortion [1].SetActive (true);
		yield return new WaitForSeconds(3.7f);
		distortion [0].SetActive (true);
		yield return new WaitForSeconds(1f);
		distortion [2].SetActive (false);
		distortion [2].SetActive (true);
		yield return new WaitForSeconds(1.3f);
		distortion [0].SetActive (false);
		distortion [1].SetActive (false);
		StartCoroutine (DistortRingsAndGrid ());
	}

	/// <summary>
	/// 10 s cycle: both spark sets on at 2 s. At 7 s Sparks2 restarts alone, at 7.5 s Sparks1
	/// replaces it, at 7.8 s both are on, and all go off at 10 s.
	/// </summary>
	IEnumerator SparkImpact(){
		yield return new WaitForSeconds(2f);
		sparks [0].SetActive (true);
		sparks [1].SetActive (true);
		yield return new WaitForSeconds(5f);
		sparks [1].SetActive (false);
		sparks [0].SetActive (false);
		sparks [1].SetActive (true);
		yield return new WaitForSeconds(0.5f);
		sparks [0].SetActive (true);
		sparks [1].SetActive (false);
		yield return new WaitForSeconds(0.3f);
		sparks [1].SetActive (true);
		yield return new WaitForSeconds(2.2f);
	

		for(int i=0;i<sparks.Length;i++){
			sparks[i].SetActive(false);
		}
		StartCoroutine(SparkImpact());
	}

	/// <summary>
	/// 10 s cycle: top and bottom lightning at 2 s, long right at 6.85 s, replaced by long left at
	/// 7.35 s, long right again at 7.65 s, all off at 10 s.
	/// </summary>
	IEnumerator Lightning(){
		yield return new WaitForSeconds(2f);
		lightning [0].SetActive (true);
		lightning [1].SetActive (true);
		yield return new WaitForSeconds(4.85f);
		lightning [2].SetActive (true);
		yield return new WaitForSeconds(0.5f);
		lightning [3].SetActive (true);
		lightning [2].SetActive (false);
		yield return new WaitForSeconds(0.3f);
		lightning [2].SetActive (true);
		yield return new WaitForSeconds (2.35f);

		for(int i=0;i<lightning.Length;i++){
			lightning[i].SetActive(false);
		}
		StartCoroutine(Lightning());
	}

	/// <summary>
	/// 10 s cycle: NoSignal blinks for 0.2 s at 3.2 s and again at 6.5 s. Distortion1 blinks for
	/// 0.3 s at 9.5 s, followed by 0.2 s idle.
	/// </summary>
	IEnumerator ShowStaticFrames(){
		yield return new WaitForSeconds(3.2f);
		staticFrames [0].SetActive (true);
		yield return new WaitForSeconds(0.2f);
		staticFrames [0].SetActive (false);
		yield return new WaitForSeconds(3.1f);
		staticFrames [0].SetActive (true);
		yield return new WaitForSeconds(0.2f);
		staticFrames [0].SetActive (false);
		yield return new WaitForSeconds(2.8f);
		staticFrames [1].SetActive (true);
		yield return new WaitForSeconds(0.3f);
		staticFrames [1].SetActive (false);
		yield return new WaitForSeconds(0.2f);

		for(int i=0;i<staticFrames.Length;i++){
			staticFrames[i].SetActive(false);
		}
		StartCoroutine(ShowStaticFrames());
	}

	/// <summary>
	/// 10 s cycle: bottom pair at 3 s, top pair at 7 s, all off at 10 s.
	/// </summary>
	IEnumerator ShootSparksFromCorners(){
		yield return new WaitForSeconds(3f);
		shootSparks [0].SetActive (true);
		shootSparks [1].SetActive (true);
		yield return new WaitForSeconds(4f);
		shootSparks [2].SetActive (true);
		shootSparks [3].SetActive (true);
		yield return new WaitForSeconds(3f);
		for(int i=0;i<shootSparks.Length;i++){
			shootSparks[i].SetActive(false);
		}
		StartCoroutine(ShootSparksFromCorners());
	}

	/// <summary>
	/// 10 s cycle: the first two spray objects at 1 s, every shooting spark at 2 s, shooting sparks
	/// restarted at 8 s, all off at 10 s. Spray entries past index 1 stay off after Initialize.
	/// </summary>
	IEnumerator ColoredSparks(){
		yield return new WaitForSeconds(1f);
		sparks[0].SetActive(true);
		sparks[1].SetActive(true);
		yield return new WaitForSeconds(1f);
		for(int i=0;i<shootSparks.Length;i++){
			shootSparks[i].SetActive(true);
		}
		yield return new WaitForSeconds(6f);
		for(int i=0;i<shootSparks.Length;i++){
			shootSparks[i].SetActive(false);
			shootSparks[i].SetActive(true);
		}
		yield return new WaitForSeconds(2f);
		for(int i=0;i<shootSparks.Length;i++){
			shootSparks[i].SetActive(false);
		}
		sparks[0].SetActive(false);
		sparks[1].SetActive(false);
		StartCoroutine(ColoredSparks());
	}

	/// <summary>
	/// 10 s cycle: both white spark objects at 3.5 s, a 0.2 s spark flash at 3.6 s, the pink
	/// explosion at 8.4 s, all off at 10 s.
	/// </summary>
	IEnumerator ShootBottomCenterSparks(){
		yield return new WaitForSeconds(3.5f);
		shootSparks [0].SetActive (true);
		shootSparks [1].SetActive (true);
		yield return new WaitForSeconds(0.1f);
		shootSparks [2].SetActive (true);
		yield return new WaitForSeconds(0.2f);
		shootSparks [2].SetActive (false);
		yield return new WaitForSeconds(4.6f);
		shootSparks [3].SetActive (true);
		yield return new WaitForSeconds(1.6f);

		for(int i=0;i<shootSparks.Length;i++){
			shootSparks[i].SetActive(false);
		}
		StartCoroutine(ShootBottomCenterSparks());
	}

	/// <summary>
	/// 10 s cycle: hidden for 4.2 s, then shown for 5.8 s. The first line makes the hidden state
	/// explicit even on the first run.
	/// </summary>
	IEnumerator ExplodeCenterSparks(){
		centerSpark.SetActive (false);
		yield return new WaitForSeconds (4.2f);
		centerSpark.SetActive (true);
		yield return new WaitForSeconds (5.8f);
		centerSpark.SetActive (false);
		StartCoroutine (ExplodeCenterSparks());
	}

	/// <summary>
	/// Opposite phase to FlashRedFilter: off from 0 to 2 s, on from 2 to 8 s, off from 8 to 10 s.
	/// </summary>
	IEnumerator FlashFilter(){
		filter.SetActive (false);
		yield return new WaitForSeconds(2f);
		filter.SetActive (true);
		yield return new WaitForSeconds (6f);
		filter.SetActive (false);
		yield return new WaitForSeconds(2f);
		StartCoroutine (FlashFilter ());
	}

	/// <summary>
	/// On from 0 to 2 s, off from 2 to 8 s, on from 8 to 10 s. The next copy starts with the filter
	/// on, so across the boundary the on time reads as one 4 s block.
	/// </summary>
	IEnumerator FlashRedFilter(){
		filter.SetActive (true);
		yield return new WaitForSeconds(2f);
		filter.SetActive (false);
		yield return new WaitForSeconds (6f);
		filter.SetActive (true);
		yield return new WaitForSeconds(2f);
		StartCoroutine (FlashRedFilter());
	}

	/// <summary>
	/// Shows the flash by scaling it to 300 and hides it by scaling it to zero, instead of changing
	/// its active state. Two 0.1 s flashes fall at 2 s and 7.1 s in a 10 s cycle.
	/// </summary>
	IEnumerator LightningFlashFilter(){
		yield return new WaitForSeconds(2f);
		flash.transform.localScale = new Vector3(300f,300f,300f);
		yield return new WaitForSeconds (0.1f);
		flash.transform.localScale = new Vector3(0f,0f,0f);
		yield return new WaitForSeconds (5f);
		flash.transform.localScale = new Vector3(300f,300f,300f);
		yield return new WaitForSeconds (0.1f);
		flash.transform.localScale = new Vector3(0f,0f,0f);
		yield return new WaitForSeconds(2.8f);
		StartCoroutine(LightningFlashFilter());
	}

	/// <summary>
	/// On for 10 s. The off at the end and the on at the start of the next copy fall in the same
	/// frame, so the light stays visible and only gets its disable and enable calls again.
	/// </summary>
	IEnumerator BottomOnlyWhiteLight(){
		bottomSpotLight.SetActive (true);
		yield return new WaitForSeconds (10f);
		bottomSpotLight.SetActive (false);
		StartCoroutine (BottomOnlyWhiteLight());
	}

	/// <summary>
	/// 2 s cycle: all on, then all off and immediately on again in the next copy, so every 2 s the
	/// sparks restart.
	/// </summary>
	IEnumerator Sparks(){

		for(int i=0;i<sparks.Length;i++){
			sparks[i].SetActive(true);
		}
		yield return new WaitForSeconds(2f);
		for(int i=0;i<sparks.Length;i++){
			sparks[i].SetActive(false);
		}
		StartCoroutine(Sparks());
	}

	/// <summary>
	/// 6 s cycle: 3 s on, 3 s off.
	/// </summary>
	IEnumerator StaticWave(){
		staticWave.SetActive (true);
		yield return new WaitForSeconds (3f);
		staticWave.SetActive (false);
		yield return new WaitForSeconds (3f);
		StartCoroutine (StaticWave());
	}

	/// <summary>
	/// 10 s cycle: the green pair (indices 0-1) is on from the start, the red pair joins at 5 s,
	/// all go off at 10 s, and the greens come back on in the same frame.
	/// </summary>
	IEnumerator Lasers(){
		lasers [0].SetActive (true);
		lasers [1].SetActive (true);
		yield return new WaitForSeconds(5f);
		lasers [2].SetActive (true);
		lasers [3].SetActive (true);
		yield return new WaitForSeconds (5f);
		for(int i=0;i<lasers.Length;i++){
			lasers[i].SetActive(false);
		}
		StartCoroutine(Lasers());
	}

	/// <summary>
	/// 10 s cycle: pink pair at 3 s, yellow center at 8.5 s, all off at 10 s.
	/// </summary>
	IEnumerator LasersWithCenter(){
		yield return new WaitForSeconds(3f);
		lasers [0].SetActive (true);
		lasers [1].SetActive (true);
		yield return new WaitForSeconds(5.5f);
		lasers [2].SetActive (true);
		yield return new WaitForSeconds (1.5f);
		for(int i=0;i<lasers.Length;i++){
			lasers[i].SetActive(false);
		}
		StartCoroutine(LasersWithCenter());
	}

	/// <summary>
	/// Drives the steam objects in index pairs (0-1, 2-3, 4-5, 6-7). Pairs switch on 0.3 s apart
	/// from 2 s and are restarted in order from 3.4 s. Pair 0-1 restarts at 7.3 s, all pairs
	/// restart in order from 8.7 s, and everything goes off at 10.3 s.
	/// </summary>
	IEnumerator SteamSequence(){
		yield return new WaitForSeconds (2f);
		steam [0].SetActive (true);
		steam [1].SetActive (true);
		yield return new WaitForSeconds(0.3f);
		steam [2].SetActive (true);
		steam [3].SetActive (true);
		yield return new WaitForSeconds(0.3f);
		steam [4].SetActive (true);
		steam [5].SetActive (true);
		yield return new WaitForSeconds(0.3f);
		steam [6].SetActive (true);
		steam [7].SetActive (true);
		yield return new WaitForSeconds(0.5f);
		steam [0].SetActive (false);
		steam [1].SetActive (false);
		steam [0].SetActive (true);
		steam [1].SetActive (true);
		yield return new WaitForSeconds(0.3f);
		steam [2].SetActive (false);
		steam [3].SetActive (false);
		steam [2].SetActive (true);
		steam [3].SetActive (true);
		yield return new WaitForSeconds(0.3f);
		steam [4].SetActive (false);
		steam [5].SetActive (false);
		steam [4].SetActive (true);
		steam [5].SetActive (true);
		yield return new WaitForSeconds(0.3f);
		steam [6].SetActive (false);
		steam [7].SetActive (false);
		steam [6].SetActive (true);
		steam [7].SetActive (true);
		yield return new WaitForSeconds(3f);
		steam [0].SetActive (false);
		steam [1].SetActive (false);
		steam [0].SetActive (true);
		steam [1].SetActive (true);
		yield return new WaitForSeconds(0.3f);
		steam [2].SetActive (true);
		steam [3].SetActive (true);
		yield return new WaitForSeconds(0.3f);
		steam [4].SetActive (true);
		steam [5].SetActive (true);
		yield return new WaitForSeconds(0.3f);
		steam [6].SetActive (true);
		steam [7].SetActive (true);
		yield return new WaitForSeconds(0.5f);
		steam [0].SetActive (false);
		steam [1].SetActive (false);
		steam [0].SetActive (true);
		steam [1].SetActive (true);
		yield return new WaitForSeconds(0.3f);
		steam [2].SetActive (false);
		steam [3].SetActive (false);
		steam [2].SetActive (true);
		steam [3].SetActive (true);
		yield return new WaitForSeconds(0.3f);
		steam [4].SetActive (false);
		steam [5].SetActive (false);
		steam [4].SetActive (true);
		steam [5].SetActive (true);
		yield return new WaitForSeconds(0.3f);
		steam [6].SetActive (false);
		steam [7].SetActive (false);
		steam [6].SetActive (true);
		steam [7].SetActive (true);
		yield return new WaitForSeconds (0.7f);
		for (int i=0; i < steam.Length; i++) {
			steam [i].SetActive (false);
		}
		StartCoroutine (SteamSequence ());
	}

	/// <summary>
	/// Runs the pairs in reverse: 6-7 at 1.7 s, then 4-5, 2-3 and 0-1 at 0.4 s steps, ending at 2.9
	/// s. At 6.8 s all go off and 0-1 comes straight back, the other pairs follow 0.4 s apart, and
	/// all are off at 10 s.
	/// </summary>
	IEnumerator SteamSequenceBack(){
		yield return new WaitForSeconds (1.7f);
		steam [7].SetActive (true);
		steam [6].SetActive (true);
		yield return new WaitForSeconds(0.4f);
		steam [5].SetActive (true);
		steam [4].SetActive (true);
		yield return new WaitForSeconds(0.4f);
		steam [3].SetActive (true);
		steam [2].SetActive (true);
		yield return new WaitForSeconds(0.4f);
		steam [1].SetActive (true);
		steam [0].SetActive (true);
		yield return new WaitForSeconds(3.9f);
		for (int i=0; i < steam.Length; i++) {
			steam [i].SetActive (false);
		}
		steam [0].SetActive (true);
		steam [1].SetActive (true);
		yield return new WaitForSeconds(0.4f);
		steam [2].SetActive (false);
		steam [3].SetActive (false);
		steam [2].SetActive (true);
		steam [3].SetActive (true);
		yield return new WaitForSeconds(0.4f);
		steam [4].SetActive (false);
		steam [5].SetActive (false);
		steam [4].SetActive (true);
		steam [5].SetActive (true);
		yield return new WaitForSeconds(0.4f);
		steam [6].SetActive (false);
		steam [7].SetActive (false);
		steam [6].SetActive (true);
		steam [7].SetActive (true);
		yield return new WaitForSeconds(2f);
		for (int i=0; i < steam.Length; i++) {
			steam [i].SetActive (false);
		}
		StartCoroutine (SteamSequenceBack ());
	}

	/// <summary>
	/// 10 s cycle: off for 2.9 s, on at 2.9 s, restarted at 8 s, then on until the next copy
	/// switches it off.
	/// </summary>
	IEnumerator ShowFireLine(){
		firelineAndGlow.SetActive (false);
		yield return new WaitForSeconds (2.9f);
		firelineAndGlow.SetActive (true);
		yield return new WaitForSeconds(5.1f);
		firelineAndGlow.SetActive (false);
		firelineAndGlow.SetActive (true);
		yield return new WaitForSeconds(2f);
		StartCoroutine (ShowFireLine ());
	}

	/// <summary>
	/// 5 s cycle. The Back Effects alpha steps through 0.8, 1, 0.9, 0.8, 1 and 0.8 to pulse with
	/// the blasts. The background is shaken along z by -10, -20, +20 and +10, which sums to zero,
	/// so it ends where it started.
	/// </summary>
	IEnumerator Explosions(){
		Image backLightColor = null;
		if (backLight != null) {
			backLightColor = backLight.GetComponent<Image> ();
			backLightColor.color = new Color (1f, 1f, 1f, 0.8f);
		}
		explosion [0].SetActive (true);
		explosion [2].SetActive (true);
		yield return new WaitForSeconds(0.3f);
		if (backLightColor != null) {
			backLightColor.color = new Color (1f, 1f, 1f, 1f);
		}
		// background comes from the background tag lookup at the start of Initialize, and it is
		// forced active here before being shaken.
		background.SetActive (true);
		yield return new WaitForSeconds (0.1f);
		background.transform.localPosition = new Vector3 (background.transform.localPosition.x, background.transform.localPosition.y,
	                                                  background.transform.localPosition.z - 10f);
		yield return new WaitForSeconds (0.1f);
		background.transform.localPosition = new Vector3 (background.transform.localPosition.x, background.transform.localPosition.y,
			background.transform.localPosition.z - 20f);
		yield return new WaitForSeconds (0.2f);
		background.transform.localPosition = new Vector3 (background.transform.localPosition.x, background.transform.localPosition.y,
			background.transform.localPosition.z + 20f);
		yield return new WaitForSeconds (0.1f);
		background.transform.localPosition = new Vector3 (background.transform.localPosition.x, background.transform.localPosition.y,
			background.transform.localPosition.z + 10f);
		yield return new WaitForSeconds (0.1f);
		if (backLightColor != null) {
			backLightColor.color = new Color (1f, 1f, 1f, 0.9f);
		}
		yield return new WaitForSeconds (1f);
		if (backLightColor != null) {
			backLightColor.color = new Color (1f, 1f, 1f, 0.8f);
		}
		yield return new WaitForSeconds (1.1f);
		// bigExplosion joins at 3.0 s with the alpha back at 1. All three explosions go off at 5
		// s.
		explosion [1].SetActive (true);
		if (backLightColor != null) {
			backLightColor.color = new Color (1f, 1f, 1f, 1f);
		}
		yield return new WaitForSeconds(1f);
		if (backLightColor != null) {
			backLightColor.color = new Color (1f, 1f, 1f, 0.8f);
		}
		yield return new WaitForSeconds (1f);
		explosion [0].SetActive (false);
		explosion [1].SetActive (false);
		explosion [2].SetActive (false);
		StartCoroutine (Explosions ());
	}

	/// <summary>
	/// 11.5 s cycle: all off for 1 s, on for 2 s, off for 1.5 s, on for 2.5 s, off for 1.5 s, on
	/// for 3 s. The next copy starts by switching them off in the same frame.
	/// </summary>
	IEnumerator Steam(){
		for(int i=0;i<steam.Length;i++){
			steam[i].SetActive(false);
		}
		yield return new WaitForSeconds (1f);
		for(int i=0;i<steam.Length;i++){
			steam[i].SetActive(true);
		}
		yield return new WaitForSeconds(2f);
		for(int i=0;i<steam.Length;i++){
			steam[i].SetActive(false);
		}
		yield return new WaitForSeconds (1.5f);
		for(int i=0;i<steam.Length;i++){
			steam[i].SetActive(true);
		}
		yield return new WaitForSeconds(2.5f);
		for(int i=0;i<steam.Length;i++){
			steam[i].SetActive(false);
		}
		yield return new WaitForSeconds (1.5f);
		for(int i=0;i<steam.Length;i++){
			steam[i].SetActive(true);
		}
		yield return new WaitForSeconds(3f);
		StartCoroutine(Steam());
	}

	/// <summary>
	/// 5.2 s cycle: scaled to 300 for 0.2 s, then to zero for 5 s.
	/// </summary>
	IEnumerator Flash(){
		flash.transform.localScale = new Vector3(300f,300f,300f);
		yield return new WaitForSeconds (0.2f);
		flash.transform.localScale = new Vector3(0f,0f,0f);
		yield return new WaitForSeconds (5f);
		StartCoroutine (Flash());
	}
}
