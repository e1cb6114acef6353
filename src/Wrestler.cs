/*
 * A wrestler card in a horizontally moving list. Each frame it checks whether its world x lies
 * strictly between -10 and 10. If so, it shows the selected sprite and larger text. While the
 * parent ResizeWrap is not dragging, it also turns the name red, shows the glow, enables the
 * shared Fireworks object, publishes mp4Video as superstarUrl and sets its z to 100. Leaving that
 * band restores the normal sprite, white text, size 30 and a hidden glow.
 */
using UnityEngine;
using UnityEngine.UI;

public class Wrestler : MonoBehaviour {
    public bool isSelected;

    public Sprite normalState;
    public Sprite selectedState;

    public string m3u8Video;
    public string mp4Video;

    /// <summary>
    /// Makes the sprite and size change run once on entering the band, and the removal run once on
    /// leaving it.
    /// </summary>
    public bool IsHighlighted { get; set; }

    private Text frontText;
    private Text backText;
    private GameObject textGlow;

    private Image wrestlerSprite;

    // Use this for initialization
    void Start() {
        textGlow = transform.FindChild("nameGlow").gameObject;
        frontText = transform.FindChild("TextFront").GetComponent<Text>();
        backText = transform.FindChild("Text").GetComponent<Text>();

        wrestlerSprite = GetComponent<Image>();
    }

    // Update is called once per frame
    void Update() {
        // The band is 20 world units wide around x 0.
        if ((this.transform.position.x > -10) && (this.transform.position.x < 10))
        {
            Highlight();
        }
        else if(IsHighlighted){
            RemoveHighlight();
        }
     
    }

    private void RemoveHighlight()
    {
        isSelected = false;
        wrestlerSprite.sprite = normalState;
        textGlow.SetActive(false);
        frontText.resizeTextMaxSize = 30;
        frontText.color = new Color(1, 1, 1);
        backText.resizeTextMaxSize = 30;
        IsHighlighted = false;
    }

    private void Highlight(){
        if (!IsHighlighted) {
            frontText.resizeTextMaxSize = 40;
            backText.resizeTextMaxSize = 40;

            wrestlerSprite.sprite = selectedState;

            IsHighlighted = true;
        }


        // This part repeats every frame while the card is centered, so selection applies as soon
        // as dragging stops.
        bool dragging = GetComponentInParent<ResizeWrap>().isDragging();
        if (!dragging)
        {
            frontText.color = new Color(.91f, .15f, .16f);
            isSelected = true;
            textGlow.SetActive(true);
            GetComponentInParent<ResizeWrap>().Fireworks.SetActive(true);
            GetComponentInParent<ResizeWrap>().superstarUrl = mp4Video;
           
            // Only z changes; the card keeps its x and y.
            this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, 100);
        }
    }
}
