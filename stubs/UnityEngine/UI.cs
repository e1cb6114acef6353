// Stand-in for Unity's UI package: texts, images, buttons and input fields, with only the
// members the game's scripts call and what the host needs to tap them.
using UnityEngine;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        Color _color = new Color(1, 1, 1);
        Material _material;
        public Color color
        {
            get { return _color; }
            set { if (!_color.Equals(value)) { _color = value; Report("color " + value); } }
        }
        public Material material
        {
            get { return _material; }
            set { if (_material != value) { _material = value; Report("material " + (value ? value.name : "none")); } }
        }
    }

    public class Text : Graphic
    {
        string _text = "";
        Font _font;
        int _fontSize = 14, _resizeTextMaxSize = 40;
        public string text
        {
            get { return _text; }
            set { if (_text != value) { _text = value; Report("text \"" + value + "\""); } }
        }
        public Font font
        {
            get { return _font; }
            set { if (_font != value) { _font = value; Report("font " + (value ? value.name : "none")); } }
        }
        public int fontSize
        {
            get { return _fontSize; }
            set { if (_fontSize != value) { _fontSize = value; Report("font size " + value); } }
        }
        public int resizeTextMaxSize
        {
            get { return _resizeTextMaxSize; }
            set { if (_resizeTextMaxSize != value) { _resizeTextMaxSize = value; Report("largest size " + value); } }
        }
    }

    public class Image : Graphic
    {
        Sprite _sprite;
        public Sprite sprite
        {
            get { return _sprite; }
            set { if (_sprite != value) { _sprite = value; Report("sprite " + (value ? value.name : "none")); } }
        }
    }

    public class Selectable : MonoBehaviour
    {
        bool _interactable = true;
        public bool interactable
        {
            get { return _interactable; }
            set { if (_interactable != value) { _interactable = value; Report(value ? "on" : "off"); } }
        }
    }

    public class Button : Selectable { }

    /// <summary>As on a phone, a tap on the field opens the on-screen keyboard, and what is typed there fills the field.</summary>
    public class InputField : Selectable
    {
        string _text = "";
        TouchScreenKeyboard keyboard;
        public Text textComponent;

        public string text
        {
            get { return _text; }
            set { _text = value; if (textComponent != null) textComponent.text = value; }
        }

        public void ActivateInputField()
        {
            // Unlike Unity's InputField, which needs an active text component with a font and
            // opens the keyboard on the next update, this stub checks only interactable and opens
            // the keyboard at once.
            if (interactable) keyboard = TouchScreenKeyboard.Open(text);
        }

        void Update()
        {
            if (keyboard == null) return;
            text = keyboard.text;
            if (!keyboard.active) keyboard = null;
        }
    }
}
