/*
 * Lays out a horizontal ring of items at equal spacing and scrolls it by drag, by coasting and by
 * arrow steps, then snaps the target item to x = 0. A state machine in Update chooses the motion.
 * Active follows the pointer, Finish slows the speed by friction, Animate and Arrow move at a
 * fixed speed until the target crosses the centre, and None rests. Items pushed past either end
 * wrap to the other, depth is set each frame from distance to the centre, and the fireworks and
 * front glow show only at rest.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class ResizeWrap : MonoBehaviour {
	public GameObject Fireworks;
	public GameObject frontGlow;

	/// <summary>
	/// Filled in Start; its length, the spacing wrestlerLength and _closestIndex together fix each
	/// resting position.
	/// </summary>
	GameObject[]           	wrestlers;
	float                   wrestlerLength;
	/// <summary>
	/// Never assigned in this class, so it stays at the origin and setZ measures distances from
	/// world x = 0.
	/// </summary>
	Vector3                 center;
	private SpriteRenderer[] fireworkColors; 

	public GameObject playButton;
	public string superstarUrl;
	private Vector3 dragStartPos;
	private float startingPointNumber;

	private enum ScrollDirection
	{
		None,
		Left,
		Right
	}
	private enum StateDrag
	{
		Init,
		None,
		Active,
		Finish,
		Animate,
		Arrow
	}
	
	private float _scrollVelocityX;
	/// <summary>
	/// Applied once per frame in Finish: a speed of 3000 becomes 2700, then 2430, and drops under
	/// 1500 after seven frames.
	/// </summary>
	private float _scrollFriction = 0.90f;
	private float _scrollVelocityCap = 500000.0f;
	/// <summary>
	/// Serves as the fixed speed of Animate and Arrow moves and as the speed below which a coasting
	/// scroll hands over to Animate.
	/// </summary>
	private float _scrollSlowLimit = 1500f;
	private int _closestIndex;

	private ScrollDirection _scrollDirection;
	private StateDrag _stateDrag;

	void Start () {
	
	int i = 0;
		
	// The tag search only sizes the array. The next lines overwrite its first 22 entries in a
	// fixed order, so at least 22 objects must carry the tag, and any extra entries keep their
	// search order.
	wrestlers = GameObject.FindGameObjectsWithTag("wrestler");
	wrestlers[i++] = GameObject.Find("JohnCena"); 
	wrestlers[i++] = GameObject.Find("Bryan"); 
	wrestlers[i++] = GameObject.Find("Roman"); 
	wrestlers[i++] = GameObject.Find("HHH"); 
	wrestlers[i++] = GameObject.Find("Dean"); 
	wrestlers[i++] = GameObject.Find("Kane"); 
	wrestlers[i++] = GameObject.Find("Warrior"); 
	wrestlers[i++] = GameObject.Find("Taker"); 
	wrestlers[i++] = GameObject.Find("Seth");
	wrestlers[i++] = GameObject.Find("Orton"); 
	wrestlers[i++] = GameObject.Find("Batista"); 
	wrestlers[i++] = GameObject.Find("Rusev"); 
	wrestlers[i++] = GameObject.Find("Uso Brothers"); 
	wrestlers[i++] = GameObject.Find("Sting"); 
	wrestlers[i++] = GameObject.Find("Paige"); 
	wrestlers[i++] = GameObject.Find("Bella Sisters"); 
	wrestlers[i++] = GameObject.Find("Dolph"); 
	wrestlers[i++] = GameObject.Find("Ric"); 
	wrestlers[i++] = GameObject.Find("Miz"); 
	wrestlers[i++] = GameObject.Find("Bret"); 
	wrestlers[i++] = GameObject.Find("Goldust"); 
	wrestlers[i++] = GameObject.Find("Stardust");
		
		fireworkColors = Fireworks.GetComponentsInChildren<SpriteRenderer> ();
		Fireworks.SetActive (false);
	
	resizeWrestlers ();
	}

	private void Update()
	{
		// _stateDrag starts as Init, the enum's first value, so depth is not set until the first
		// state change; resizeWrestlers in Start already makes that change through _snapSuperstar.
		if (!_stateDrag.Equals(StateDrag.Init))
		{
			setZ();
		}

		switch(_stateDrag)
		{
		case StateDrag.Active:
			_updateDragActive();
			break;
		case StateDrag.Finish:
			_updateDragFinish();
			break;
		case StateDrag.Animate:
		case StateDrag.Arrow:
			_updateDragAnimate();
			break;
		}
	}

	public void resizeWrestlers()
	{
		// A 1260-pixel-wide screen, for example, gives a spacing of 300.
		float wrapLength = Screen.width / 4.2f;

		wrestlerLength = wrapLength;

		// 23 items give 11; 22 items also give 11.
		if (wrestlers.Length % 2 == 1) {
			startingPointNumber = (wrestlers.Length-1.0f) / 2.0f;
		} else {
			startingPointNumber = wrestlers.Length / 2.0f;
		}


		float count = -1.0f * startingPointNumber;
		// The loop puts item 0 at +startingPointNumber spacings and the rest upward from the
		// negative end; _snapSuperstar then replaces these positions with ones relative to
		// _closestIndex.
		float placement = (wrapLength * startingPointNumber);
		
		//set the wrestler positions
		for (int i = 0; i < wrestlers.Length; i++) {
			wrestlers [i].transform.localPosition = new Vector3 (placement, 0f, 0f);
			count = count + 1;
			placement = (wrapLength *  count);
		}
		_snapSuperstar ();
	}


	public void setZ(){
		for(int i = 0; i < wrestlers.Length; i++){

			if (!wrestlers [i].GetComponent<Wrestler>().isSelected) {
				float dir = 0.45f;
					
				// dir takes the sign of the offset, so the product is 0.45 times the distance: an
				// item 100 units off centre gets z = 145.
				if(center.x - wrestlers[i].transform.position.x < 0){
						dir = -0.45f;
				}

				float z = 100.0f + dir*(center.x - wrestlers[i].transform.position.x);
				
				
				// Past 160, that is more than about 133 units off centre, z is rebuilt with a base
				// of 85 from the item nearest the centre, using this item's dir.
				if(z > 160){

					int j = findClosetToCenter();
					z = 85.0f + dir*(center.x - wrestlers[j].transform.position.x);

				}
				wrestlers[i].transform.position = new Vector3(wrestlers[i].transform.position.x,wrestlers[i].transform.position.y,  z);
			}
		}
	}	
	
	public void scrollWrestlers(bool pScrollRight){
		_setStateDrag (StateDrag.Arrow);
		
		// Arrow steps wrap the target index: stepping right from the last item targets item 0.
		// Positive speed moves items left, so the target comes in from the right.
		if(pScrollRight){
			_scrollVelocityX = _scrollSlowLimit;
			_closestIndex++;
			if (_closestIndex > (wrestlers.Length - 1)) {
				_closestIndex = 0;
			}
		}else{
			_scrollVelocityX = -_scrollSlowLimit;
			_closestIndex--;
			if (_closestIndex < 0) {
				_closestIndex = (wrestlers.Length - 1);
			}
		}
	}

	private void _updateDragAnimate(){
		Fireworks.GetComponent<SpriteRenderer>().color = new Color(1,1,1,0);
		
		foreach(SpriteRenderer F in fireworkColors)
		{
			F.color = new Color(1,1,1,0);
		}
		Fireworks.SetActive (false);
		frontGlow.SetActive (false);
		
		for( int i = 0; i < wrestlers.Length; i++)
		{
			wrestlers[i].transform.localPosition = new Vector3 (wrestlers[i].transform.localPosition.x - (_scrollVelocityX*Time.deltaTime), 0f, wrestlers[i].transform.localPosition.z);
			_checkWrestlerPosition(wrestlers[i]);
		}
		// Snaps once the target has crossed x = 0 in the direction of travel, so a frame that
		// overshoots still ends with the target exactly on the centre.
		if ( _scrollVelocityX < 0 ) { 
			if (wrestlers [_closestIndex].transform.localPosition.x > 0) {
				_snapSuperstar ();
			}
		} else {
			if (wrestlers [_closestIndex].transform.localPosition.x < 0) {
				_snapSuperstar ();
			}
		}
	}

	public void _updateDragActive(){
		frontGlow.SetActive (false);
		Fireworks.GetComponent<SpriteRenderer>().color = new Color(1,1,1,0);
		
		foreach(SpriteRenderer F in fireworkColors)
		{
			F.color = new Color(1,1,1,0);
		}
		Fireworks.SetActive (false);
		
		playButton.GetComponent<Button> ().interactable = false;

		// Speed follows the pointer's change since the last frame: moving 10 pixels left gives
		// +200 and shifts every item left by 200 × deltaTime. dragStartPos is reset below, so each
		// frame measures only its own movement.
		_scrollVelocityX = Mathf.Clamp ((dragStartPos.x - Input.mousePosition.x)*20, -_scrollVelocityCap, _scrollVelocityCap);

		_checkScrollDirection (_scrollVelocityX);
		
		for( int i = 0; i < wrestlers.Length; i++)
		{
			wrestlers[i].transform.localPosition = new Vector3 (wrestlers[i].transform.localPosition.x - (_scrollVelocityX*Time.deltaTime), 0f, wrestlers[i].transform.localPosition.z);
			_checkWrestlerPosition(wrestlers[i]);
		}
		dragStartPos = Input.mousePosition;
	}
	
	private void _updateDragFinish(){
		frontGlow.SetActive (false);
		Fireworks.GetComponent<SpriteRenderer>().color = new Color(1,1,1,0);
		
		foreach(SpriteRenderer F in fireworkColors)
		{
			F.color = new Color(1,1,1,0);
		}
		Fireworks.SetActive (false);
		
		playButton.GetComponent<Button> ().interactable = false;

		// Slows, moves, then checks: once |speed| drops under _scrollSlowLimit the state becomes
		// Animate, which chooses the target.
		_scrollVelocityX *= _scrollFriction;
		_checkScrollDirection (_scrollVelocityX);
		
		for( int i = 0; i < wrestlers.Length; i++)
		{
			wrestlers[i].transform.localPosition = new Vector3 (wrestlers[i].transform.localPosition.x - (_scrollVelocityX*Time.deltaTime), 0f, wrestlers[i].transform.localPosition.z);
			_checkWrestlerPosition(wrestlers[i]);
		}

		dragStartPos = Input.mousePosition;
		_checkScrollVelocity (_scrollVelocityX);
	}
	/// <summary>
	/// Reached only through _setStateDrag(Animate). A target already at 0 snaps inside this call,
	/// which moves the state on to None. The play button is enabled here when connected, before the
	/// move ends.
	/// </summary>
	private void _animateDrag(){
		Fireworks.SetActive (false);
		if (playButton.GetComponent<PlayVideo> ().isConnected) {
			playButton.GetComponent<Button> ().interactable = true;
		}
		
		// Sets the speed sign by which side the target is on; exactly 0 snaps at once.
		_closestIndex = findClosetToCenter();
		if(wrestlers[_closestIndex].transform.localPosition.x > 0f)
		{
			_scrollVelocityX = _scrollSlowLimit;
		}
		else if(wrestlers[_closestIndex].transform.localPosition.x == 0f)
		{
			_snapSuperstar();
		}
		else
		{
			_scrollVelocityX = -_scrollSlowLimit;
		}
	}
	private void _snapSuperstar(){
		_setStateDrag (StateDrag.None);
		if (playButton.GetComponent<PlayVideo> ().isConnected) {
			playButton.GetComponent<Button> ().interactable = true;
		}
		
		for( int i = 0; i < wrestlers.Length; i++)
		{
			
			// Item i goes to (i − _closestIndex) spacings, then wraps: with 22 items and target 0,
			// items 12 to 21 end at −10 to −1 spacings.
			wrestlers[i].transform.localPosition = new Vector3 (wrestlerLength * (i - _closestIndex), 0f, wrestlers[i].transform.localPosition.z);
			_checkWrestlerPosition(wrestlers[i]);
		}
		
		frontGlow.SetActive (true);
		Fireworks.SetActive (true);
		
		Fireworks.GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
		
		foreach(SpriteRenderer F in fireworkColors)
		{
			F.color = new Color(1,1,1,1);
		}
	}

	private int findClosetToCenter()
	{
		// Items on the side the scroll has already passed are skipped, so the target lies ahead.
		// With no direction none are skipped, and if every item is skipped index 0 is returned.
		float closest = float.MaxValue;
		int bestIndex = 0;
		float currentPosition = 0.0f;

		for( int i = 0; i < wrestlers.Length; i++)
		{
			if( wasScrollingLeft() && wrestlers[i].transform.localPosition.x > 0)
			{
				continue;
			}
			else if( wasScrollingRight() && wrestlers[i].transform.localPosition.x < 0)
			{
				continue;
			}
			currentPosition = Math.Abs (wrestlers [i].transform.localPosition.x); 
			if (currentPosition < closest)
			{
				closest = currentPosition;
				bestIndex = i;
			}
		}
		return bestIndex;
	}

	private void _checkScrollDirection( float pVelocityX )
	{
		// A speed of zero leaves the last direction in place.
		if(pVelocityX < 0 )
		{
			_setScrollDirection(ScrollDirection.Left);
		}
		else if(pVelocityX > 0 )
		{
			_setScrollDirection(ScrollDirection.Right);
		}
	}

	private void _setScrollDirection( ScrollDirection pScrollDirection ){
		if(_scrollDirection.Equals (pScrollDirection))
		{
			return;
		}
		else{
			_scrollDirection = pScrollDirection;
		}
	}

	private void _checkScrollVelocity( float pVelocityX ){
		if (Math.Abs (pVelocityX) < _scrollSlowLimit) {
			_setStateDrag(StateDrag.Animate);
		}
	}

	public bool wasScrollingLeft(){
		return _scrollDirection.Equals (ScrollDirection.Left);
	}

	public bool wasScrollingRight(){
		return _scrollDirection.Equals (ScrollDirection.Right);
	}


	private void _setStateDrag( StateDrag pState )
	{
		Debug.Log (pState);
		// The state is stored before the switch, so a nested change made inside it, such as
		// Animate snapping to None, is the one that stays.
		_stateDrag = pState;
		switch(pState)
		{
		case StateDrag.None:
			// Resting clears speed and direction, so the next drag starts from rest with no
			// direction.
			_scrollVelocityX = 0.0f;
			_scrollDirection = ScrollDirection.None;
			break;
		case StateDrag.Active:
			dragStartPos = Input.mousePosition;
			break;
		case StateDrag.Finish:
			break;
		case StateDrag.Animate:
			_animateDrag();
			break;
		}
	}
	
	public bool isDragging(){
		return _stateDrag.Equals (StateDrag.Active);
	}

	public void startDrag(){
		_setStateDrag (StateDrag.Active);
	}

	public void finishDrag(){
		_setStateDrag (StateDrag.Finish);
	}

	private void _checkWrestlerPosition( GameObject pWrestler ){
		// Past (n + 1) / 2 spacings an item jumps n spacings to the other end: with 22 items at
		// spacing 300 the limit is 3450, so 3500 becomes −3100.
		if (pWrestler.transform.localPosition.x > wrestlerLength * (wrestlers.Length + 1) * 0.5f) {
				
			float x = pWrestler.transform.localPosition.x - wrestlerLength * (wrestlers.Length);
				pWrestler.transform.localPosition = new Vector3(x, 0f, pWrestler.transform.localPosition.z);
			} else if (pWrestler.transform.localPosition.x < -wrestlerLength * (wrestlers.Length + 1.0f) * 0.5f) {
				float x = pWrestler.transform.localPosition.x + wrestlerLength * (wrestlers.Length);
				pWrestler.transform.localPosition = new Vector3(x, 0f, pWrestler.transform.localPosition.z);
			}
	}
	
}
