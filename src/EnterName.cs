/*
 * Copies on-screen keyboard text into FontButton.sharedText and, on an object named "InputField",
 * into its InputField; after the keyboard closes, the parent SaveSpot saves the name.
 */
using UnityEngine;

public class EnterName : MonoBehaviour
{
	public bool wasActive;
	TouchScreenKeyboard keyboard;

	public void Update()
	{	
		if(keyboard != null && TouchScreenKeyboard.visible)
		{
			wasActive = true;
			FontButton.sharedText = keyboard.text;
			
			if(this.name == "InputField")
			{				
				GetComponent<UnityEngine.UI.InputField>().text = keyboard.text;
			}
		}
		
		// Runs once per close: wasActive is cleared and keyboard dropped, so later frames skip
		// this block.
		if(!TouchScreenKeyboard.visible && wasActive)
		{
			FontButton.sharedText = keyboard.text;
			
			if(this.name == "InputField")
			{				
				GetComponent<UnityEngine.UI.InputField>().text = keyboard.text;
			}
			
			GetComponentInParent<SaveSpot>().SaveSpotName();
			wasActive = false;
			keyboard = null;
		}
	}

	public void OpenKeyboard()
	{
		keyboard = TouchScreenKeyboard.Open("");	
	}
}
