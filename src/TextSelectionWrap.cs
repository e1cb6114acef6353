/*
 * A horizontal carousel of six named font objects, spaced fontLength apart and wrapping around at
 * both ends. _stateDrag steps through a cycle. startDrag makes it Active, where fonts follow the
 * pointer. finishDrag makes it Finish, where velocity decays. Below _scrollSlowLimit it becomes
 * Animate, moving at constant speed toward the nearest font. _snapFont then aligns every font so
 * _closestIndex sits at x 0 and returns the state to None. scrollFonts moves exactly one font
 * through the Arrow state, and setZ pushes unselected fonts back in depth as they move away from
 * center.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class TextSelectionWrap : MonoBehaviour {

    private float _scrollVelocityX;
    /// <summary>
    /// Applied once per frame while in Finish; a velocity of 10000 becomes 9000, then 8100, and
    /// falls below 1500 after 19 frames.
    /// </summary>
    private float _scrollFriction = 0.9f;
    private float _scrollVelocityCap = 500000;
    /// <summary>
    /// Both the speed threshold that ends Finish and the constant speed used in Animate and Arrow.
    /// </summary>
    private float _scrollSlowLimit = 1500f;

    /// <summary>
    /// Index of the font that _snapFont places at x 0.
    /// </summary>
    private int _closestIndex;

    private ScrollDirection _scrollDirection;

    private GameObject[] Fonts;

    /// <summary>
    /// Init is the default value before Start; resizeFonts in Start ends in _snapFont, which sets
    /// None.
    /// </summary>
    private enum StateDrag
    {
        Init,
        None,
        Active,
        Finish,
        Animate,
        Arrow
    }
    private StateDrag _stateDrag;

    private enum ScrollDirection{
        None, Left, Right
    }

    public bool dragStartPosSet;
    public bool isiOS;
    private float fontLength;

    private Vector3 center;
    private bool positionsSet;
    private Vector3 dragStartPos;

    private float scrollValue;
    private bool isScrolling;

    // Use this for initialization
    void Start()
    {
        Fonts = new GameObject[6];

        Fonts[0] = GameObject.Find("Bradley Gratis");
        Fonts[1] = GameObject.Find("Castle Dracustein");
        Fonts[2] = GameObject.Find("Docker Three");
        Fonts[3] = GameObject.Find("LeagueSpartan-Bold");
        Fonts[4] = GameObject.Find("Mostwasted");
        Fonts[5] = GameObject.Find("square_sans_serif_7");

        resizeFonts();
    }

    // Update is called once per frame
    void Update()
    {
        if (!_stateDrag.Equals(StateDrag.Init))
        {
            setZ();
        }

        switch (_stateDrag)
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

    public void resizeFonts()
    {
        // Spacing is tied to screen width; a width of 1080 gives 600 between fonts.
        float tempSize = Screen.width / 1.8f;
        fontLength = tempSize;

        float count = -3;
        float placement = tempSize * count;

        for (int i = 0; i < Fonts.Length; i++)
        {

            Fonts[i].transform.localPosition = new Vector3(placement, Fonts[i].transform.localPosition.y, 0);
            count++;
            placement = tempSize * count;
        }

        // Snapping re-lays the fonts around _closestIndex 0. With spacing 600, x becomes 0, 600,
        // 1200, 1800, then wraps to -1200 and -600, replacing the positions set by the loop.
        _snapFont();

    }

	/// <summary>
	/// Mirrors text typed in one font's InputField to every other font, so all show the same words.
	/// </summary>
	public void updateAllTexts(string theText, GameObject theCurrentText){
		for(int i = 0; i < Fonts.Length; i++){

			if (!Fonts[i].Equals (theCurrentText)) {
				Fonts[i].GetComponent<InputField> ().text = theText;
			}
		}
	}
	
	public void setZ(){
        for (int i = 0; i < Fonts.Length; i++)
        {
            if (!Fonts[i].GetComponent<FontButton>().isSelected)
            {
                float direction = 0.1f;
                if ((center.x - Fonts[i].transform.position.x) < 0)
                {
                    direction = -0.1f;
                }
                // Depth grows with distance from center.x: a font 400 units away gets z 125.
                // Beyond z 160, more than 750 units away, the closest font's distance is used
                // instead.
                float zPosition = 85 + (direction * (center.x - Fonts[i].transform.position.x));
                if (zPosition > 160)
                {
                    int closest = findClosetToCenter();
                    zPosition = 85 + (direction * (center.x - Fonts[closest].transform.position.x));
                }
                Fonts[i].transform.position = new Vector3(Fonts[i].transform.position.x, Fonts[i].transform.position.y, zPosition);
            }
        }
    }

    /// <summary>
    /// Sets velocity to ±1500 and moves the target index by one with wraparound, so right from
    /// index 5 targets 0. Positive velocity moves fonts left, bringing the right neighbour to
    /// center.
    /// </summary>
    public void scrollFonts(bool pScrollRight)
    {
        _setStateDrag(StateDrag.Arrow);

        if (pScrollRight)
        {
            _scrollVelocityX = _scrollSlowLimit;
            _closestIndex++;
            if (_closestIndex > (Fonts.Length - 1))
            {
                _closestIndex = 0;
            }
        }
        else
        {
            _scrollVelocityX = -_scrollSlowLimit;
            _closestIndex--;

            if (_closestIndex < 0)
            {
                _closestIndex = (Fonts.Length - 1);
            }
        }
    }


    private void _updateDragAnimate()
    {
        for (int i = 0; i < Fonts.Length; i++)
        {
            // Positive velocity moves fonts toward negative x, and each font is wrapped after
            // moving.
            Fonts[i].transform.localPosition = new Vector3(Fonts[i].transform.localPosition.x - _scrollVelocityX * Time.deltaTime, Fonts[i].transform.localPosition.y, Fonts[i].transform.localPosition.z);

            _checkFontPosition(Fonts[i]);
        }

        if (_scrollVelocityX < 0 )
        {

            // With negative velocity, fonts move right, so the target is centered once it passes 0
            // from below; the else branch mirrors this.
            if (Fonts[_closestIndex].transform.localPosition.x > 0)
            {
                _snapFont();
            }

        } else
        {
            if (Fonts[_closestIndex].transform.localPosition.x < 0)
            {
                _snapFont();
            }
        }
    }

    public void _updateDragActive()
    {
        // Velocity comes from pointer movement since the previous frame, times 20. Dragging right
        // by 10 pixels gives -200, moving fonts right by 200 times deltaTime. The cap bounds it at
        // ±500000.
        _scrollVelocityX = Mathf.Clamp((dragStartPos.x - Input.mousePosition.x) * 20, -_scrollVelocityCap, _scrollVelocityCap);

        _checkScrollDirection(_scrollVelocityX);

        for (int i = 0; i < Fonts.Length; i++)
        {

            Fonts[i].transform.localPosition = new Vector3(Fonts[i].transform.localPosition.x - _scrollVelocityX * Time.deltaTime, Fonts[i].transform.localPosition.y, Fonts[i].transform.localPosition.z);

            _checkFontPosition(Fonts[i]);
        }
        // Reset each frame so the next frame measures only new movement.
        dragStartPos = Input.mousePosition;
    }

    private void _updateDragFinish()
    {
        _scrollVelocityX *= _scrollFriction;

        _checkScrollDirection(_scrollVelocityX);

        for (int i = 0; i < Fonts.Length; i++)
        {
            Fonts[i].transform.localPosition = new Vector3(Fonts[i].transform.localPosition.x - _scrollVelocityX * Time.deltaTime, Fonts[i].transform.localPosition.y, Fonts[i].transform.localPosition.z);

            _checkFontPosition(Fonts[i]);

        }

        // Velocity here comes only from decay, so this reset just keeps dragStartPos current.
        dragStartPos = Input.mousePosition;

        _checkScrollVelocity(_scrollVelocityX);
    }

    /// <summary>
    /// Picks the nearest font on the side the scroll came from and drives it toward x 0 at the
    /// slow-limit speed. A font already exactly at 0 ends scrolling at once.
    /// </summary>
    private void _animateDrag()
    {
        _closestIndex = findClosetToCenter();

        if (Fonts[_closestIndex].transform.localPosition.x > 0)
        {
            _scrollVelocityX = _scrollSlowLimit;
        }
        else if(Fonts[_closestIndex].transform.localPosition.x == 0)
        {
            _setStateDrag(StateDrag.None);
        }
        else
        {
            _scrollVelocityX = -_scrollSlowLimit;
        }
    }

    private void _snapFont()
    {
        _setStateDrag(StateDrag.None);
        for (int i = 0; i < Fonts.Length; i++)
        {

            // Font i is placed at fontLength*(i - _closestIndex) and then wrapped, so the target
            // lands at 0 and the others on whole multiples of the spacing.
            Fonts[i].transform.localPosition = new Vector3(fontLength * (i - _closestIndex), Fonts[i].transform.localPosition.y, Fonts[i].transform.localPosition.z);
            _checkFontPosition(Fonts[i]);
        }
    }

    /// <summary>
    /// Returns the font with the smallest |x| among those allowed by the last scroll direction.
    /// Left skips fonts right of 0; Right skips fonts left of 0. It falls back to 0 when none
    /// qualify.
    /// </summary>
    private int findClosetToCenter()
    {
        float distance = float.MaxValue;
        int closest = 0;
        float distanceToCheck = 0;

        for (int i = 0; i < Fonts.Length; i++)
        {
            if (wasScrollingLeft())
            {
                if (Fonts[i].transform.localPosition.x > 0)
                {
                    continue;
                }
            }
            else if (wasScrollingRight())
            {
                if (Fonts[i].transform.localPosition.x < 0)
                {
                    continue;
                }
            }

            distanceToCheck = Math.Abs(Fonts[i].transform.localPosition.x - (0));

            if (distanceToCheck < distance)
            {
                distance = distanceToCheck;
                closest = i;
            }
        }

        return closest;
    }

    private void _checkScrollDirection(float pVelocityX)
    {
        if (pVelocityX < 0)
        {
            _setScrollDirection(ScrollDirection.Left);
        }
        else if (pVelocityX > 0)
        {
            _setScrollDirection(ScrollDirection.Right);
        }
    }

    private void _setScrollDirection(ScrollDirection pScrollDirection)
    {
        if (_scrollDirection.Equals(pScrollDirection))
        {
            return;
        }

        _scrollDirection = pScrollDirection;
    }

    private void _checkScrollVelocity(float pVelocityX)
    {
        // Once velocity falls below the slow limit, Finish hands over to Animate, whose entry
        // action chooses the target font.
        if (Math.Abs(pVelocityX) < _scrollSlowLimit)
        {
            _setStateDrag(StateDrag.Animate);
        }
    }

    public bool wasScrollingLeft()
    {
        return _scrollDirection.Equals(ScrollDirection.Left);
    }

    public bool wasScrollingRight()
    {
        return _scrollDirection.Equals(ScrollDirection.Right);
    }

    private void _setStateDrag(StateDrag pState)
    {
        print(pState);

        // Each state's entry action runs here: None clears velocity and direction, Active records
        // the pointer start, and Animate picks its target. Arrow has none, because scrollFonts
        // sets the velocity itself.
        _stateDrag = pState;

        switch (_stateDrag)
        {
            case StateDrag.None:
                _scrollVelocityX = 0;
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


    public bool isDragging()
    {
        return _stateDrag.Equals(StateDrag.Active);
    }
    public void startDrag()
    {
        _setStateDrag(StateDrag.Active);
    }

    public void finishDrag()
    {
        _setStateDrag(StateDrag.Finish);
    }

    private void _checkFontPosition(GameObject pFont)
    {

        // Wrap bounds are ±3.5 spacings for six fonts. With spacing 600, a font at 2200 exceeds
        // 2100 and moves by 3600 to -1400.
        if (pFont.transform.localPosition.x > fontLength * (Fonts.Length + 1) * 0.5f)
        {

            float x = pFont.transform.localPosition.x - (fontLength * Fonts.Length);
            pFont.transform.localPosition = new Vector3(x, pFont.transform.localPosition.y, pFont.transform.localPosition.z);

        }
        else if (pFont.transform.localPosition.x < -fontLength * (Fonts.Length + 1) * 0.5f)
        {

            float x = pFont.transform.localPosition.x  + (fontLength * Fonts.Length);
            pFont.transform.localPosition = new Vector3(x, pFont.transform.localPosition.y, pFont.transform.localPosition.z);

        }


    }

}
