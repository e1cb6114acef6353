/*
 * Acts as a text-entry button that counts as selected while its x lies between -10 and 10.
 * Selection enables its InputField, copies its text into the static sharedText and reports its
 * label font and text to the parent EnteranceBuilder. Update re-evaluates this every frame and
 * raises the button while the touch keyboard is visible.
 */
using UnityEngine;
using UnityEngine.UI;

public class FontButton : MonoBehaviour
{
	public const string DEFAULT_TEXT = "SUPERSTAR";
	/// <summary>
	/// Static, so every FontButton and EnterName share one text value.
	/// </summary>
	static public string sharedText = DEFAULT_TEXT;
	public bool initSelected;
	
	private bool _isSelected;
	public bool isSelected
	{
		get
		{
			return _isSelected;
		}
		
		set
		{
			_isSelected = value;
			if(_isSelected)
			{
				_inputField.interactable = true;
				gameObject.transform.position = new Vector3(gameObject.transform.position.x, currentPos, 80);
				sharedText = gameObject.GetComponent<InputField>().text;
				GetComponentInParent<EnteranceBuilder>().SelectTheFont(font, sharedText);
			}
			else
			{
				gameObject.GetComponent<InputField>().interactable = false;	
			}
		}
	}
	
	Font font;
	
	bool ySet;
	float selectPos;
	float currentPos;
	float startPos;
	
	InputField _inputField;
	
	
	void Start()
	{
		font = GetComponentInChildren<Text>().font;
		
		// Heights are relative to the starting y: a button starting at y 100 rests at 80 and rises
		// to 95 while the keyboard is shown.
		selectPos = gameObject.transform.position.y - 5;
		startPos = gameObject.transform.position.y - 20;
		
		gameObject.transform.position = new Vector3(gameObject.transform.position.x, startPos, transform.position.z);
		
		_inputField = gameObject.GetComponent<InputField>();
	}
	
	void Update()
	{
		if(!TouchScreenKeyboard.visible)
		{
			
			currentPos = startPos;
			gameObject.transform.position = new Vector3(gameObject.transform.position.x, startPos, transform.position.z);
		}
		if(TouchScreenKeyboard.visible)
		{
			currentPos = selectPos;
			gameObject.transform.position = new Vector3(gameObject.transform.position.x, selectPos, transform.position.z);
		}
		
		if(gameObject.transform.position.x > -10 && gameObject.transform.position.x < 10)
		{
			isSelected = true;
		}
		else
		{
			isSelected = false;
		}
		
		_checkTextValue();
	}
	
	void Destroy()
	{
		_inputField = null;
	}
	
	private void _checkTextValue()
	{
	}
}
