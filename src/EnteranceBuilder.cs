/*
 * Drives a four-step entrance builder where stepOn 0 to 3 means background, effect, music, then
 * text and font, and changeContent shows one panel at a time and retitles the header. Selection
 * buttons call the SelectThe methods, which clear sibling buttons and set a flag that Update reads
 * to unlock Next for the current step. playBuiltEntrance stores every choice in PlayerPrefs, picks
 * a scene from the background name and loads the loading scene.
 */
using UnityEngine;
using System;

public class EnteranceBuilder : MonoBehaviour
{
	public string backgroundSelection;
	public string effectSelection;
	public string musicSelection;
	public Font fontSelection;
	public string finalText;
	
	public GameObject TopText;
	public GameObject nextButton;
	public GameObject MenuButton;
	public GameObject previousButton;
	public GameObject playButton;
	
	public GameObject backgroundContent;
	public GameObject effectContent;
	public GameObject musicContent;
	public GameObject	fontContent;
	public GameObject backImage;
	
	/// <summary>
	/// Current step; changeContent moves it by one, and only values 0 to 3 have a layout.
	/// </summary>
	public int stepOn;
	
	bool backgroundSelected;
	GameObject[] backgroundButtons;
	
	bool effectSelected;
	GameObject[] effectButtons;
	
	bool musicSelected;
	bool fontSelected;
	GameObject[] musicButtons;

	GameObject Shadow1;
	GameObject Shadow2;
	GameObject Shadow3;
	
	void Start()
	{
		// Tagged buttons are collected once here, so buttons created later are not cleared by the
		// SelectThe methods.
		backgroundButtons = GameObject.FindGameObjectsWithTag("backgroundButton");
		effectButtons = GameObject.FindGameObjectsWithTag("effectButton");
		musicButtons = GameObject.FindGameObjectsWithTag("musicButton");
		
		fontContent.SetActive(false);
		effectContent.SetActive(false);
		musicContent.SetActive(false);
		
		Shadow1 = GameObject.Find("Shadow1");
		Shadow2 = GameObject.Find("Shadow2");
		Shadow3 = GameObject.Find("Shadow3");
	}
	
	void Update()
	{
		// This only enables Next and never disables it; changeContent disables it on entering
		// steps 1 and 2. The flags are never cleared, so returning to a step already chosen
		// re-enables Next on the following frame.
		if(stepOn == 0)
		{
			if(backgroundSelected)
			{
				nextButton.GetComponent<UnityEngine.UI.Button>().interactable = true;
			}	
		}
		else if(stepOn == 2)
		{
			if(musicSelected)
			{
				nextButton.GetComponent<UnityEngine.UI.Button>().interactable = true;
			}
		}
		else if(stepOn == 1)
		{
			if(effectSelected)
			{
				nextButton.GetComponent<UnityEngine.UI.Button>().interactable = true;
			}	
		}
	}
	
	public void SelectTheBackground(GameObject button, string name)
	{
		if(!backImage.activeSelf)
		{
			backImage.SetActive(true);
		}
		
		
		// Radio-style selection: every other background button is cleared, while the pressed
		// button keeps its own state.
		for(int i = 0; i < backgroundButtons.Length; i++)
		{
			if(backgroundButtons[i] != button)
			{
				backgroundButtons[i].GetComponent<SelectBackground>().isSelected = false;
			}
		}
		
		// The sprite comes from Resources/backdrops/<name>; if none exists, Resources.Load returns
		// null and the image gets a null sprite.
		backImage.GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load("backdrops/" + name, typeof(Sprite)) as Sprite;
		Shadow1.SetActive(false);
		Shadow2.SetActive(false);
		Shadow3.SetActive(false);

		backgroundSelected = true;
		
		backgroundSelection = name;
	}
	
	
	public void SelectTheEffect(GameObject button, string name)
	{
		for(int i = 0; i < effectButtons.Length; i++)
		{
			if(effectButtons[i] != button)
			{
				effectButtons[i].GetComponent<SelectEffect>().isSelected = false;
			}
		}
		
		effectSelected = true;
		
		effectSelection = name;
	}
	
	
	public void SelectTheMusic(GameObject button, string name)
	{
		for(int i = 0; i < musicButtons.Length; i++)
		{
			if(musicButtons[i] != button)
			{
				musicButtons[i].GetComponent<SelectMusic>().isSelected = false;
			}
		}
		
		musicSelected = true;
		
		musicSelection = name;
	}
	
	/// <summary>
	/// Called by a FontButton whenever it becomes selected, which FontButton's Update does every
	/// frame while that button is centred.
	/// </summary>
	public void SelectTheFont(Font font, string content)
	{
		fontSelected = true;
		
		fontSelection = font;
		finalText = content;

		// Empty input still yields a caption; null content is not equal to String.Empty and stays
		// null.
		if(finalText == String.Empty)
		{
			finalText = "Superstar";	
		}
	}
	
	public void playBuiltEntrance()
	{
		PlayerPrefs.SetString("SongSelected", musicSelection);
		PlayerPrefs.SetString("backgroundSelected", backgroundSelection);
		PlayerPrefs.SetString("effectSelected", effectSelection);
		// Font.ToString gives the asset name with its type in parentheses, and that string is what
		// is stored.
		PlayerPrefs.SetString("fontSelected", fontSelection.ToString());
		PlayerPrefs.SetString("finalText", finalText);
		
		string sceneLoadName = "EntranceScene";
		
		// Maps the chosen backdrop name to its scene; any name not listed keeps the default
		// "EntranceScene".
		switch (backgroundSelection)
		{
			case "dortedex_anim_mock_bg_blue_wave":
				//card 1
				sceneLoadName = "EntranceScene1";
			break;
			
			case "dortedex_anim_mock_bg_fire_burst":
				//card 2
				sceneLoadName = "EntranceScene2";
			break;
			
			case "dortedex_anim_mock_bg_green_x":
				//card 3
				sceneLoadName = "EntranceScene3";
			break;
			
			case "dortedex_anim_mock_bg_ice":
				//card 6
				sceneLoadName = "EntranceScene6";
			break;
			
			case "merican_flag_1_0001":
				//card 4
				sceneLoadName = "EntranceScene4";
			break;
			
			case "dortedex_anim_mock_bg_red_circle":
				//card 5
				sceneLoadName = "EntranceScene5";
			break;
		}
		
		// LoadScene.Start reads LevelToLoad back to load the chosen scene.
		PlayerPrefs.SetString("LevelToLoad", sceneLoadName); 
		Application.LoadLevel("LoadingScene");
	}
	
	public void changeContent(bool isNext)
	{
		Debug.Log ("changeContent");
		
		// isNext true moves forward one step and false moves back one; there is no clamp, so a
		// step outside 0 to 3 matches no case and leaves the panels unchanged.
		if(isNext)
		{
			stepOn += 1;
		}
		else
		{
			stepOn -= 1;
		}
		
		switch (stepOn)
		{
			// Step 0 hides Previous and shows Menu instead; Next keeps whatever interactable state
			// it had.
			case 0:
				previousButton.SetActive(false);
				MenuButton.SetActive(true);
				backgroundContent.SetActive(true);
				effectContent.SetActive(false);
				musicContent.SetActive(false);
				fontContent.SetActive(false);
				TopText.GetComponent<UnityEngine.UI.Text>().text = "SELECT BACKGROUND";
				TopText.transform.FindChild("TextFront").GetComponent<UnityEngine.UI.Text>().text = "SELECT BACKGROUND";
			break;
			
			case 1:
				previousButton.SetActive(true);
				MenuButton.SetActive(false);
				backgroundContent.SetActive(false);
				effectContent.SetActive(true);
				musicContent.SetActive(false);
				fontContent.SetActive(false);
				playButton.SetActive(false);
				nextButton.SetActive(true);
				nextButton.GetComponent<UnityEngine.UI.Button>().interactable = false;
				TopText.GetComponent<UnityEngine.UI.Text>().text = "SELECT EFFECT";
				TopText.transform.FindChild("TextFront").GetComponent<UnityEngine.UI.Text>().text = "SELECT EFFECT";
			break;
			
			case 2:
				previousButton.SetActive(true);
				MenuButton.SetActive(false);
				backgroundContent.SetActive(false);
				effectContent.SetActive(false);
				musicContent.SetActive(true);
				fontContent.SetActive(false);
				playButton.SetActive(false);
				nextButton.SetActive(true);
				nextButton.GetComponent<UnityEngine.UI.Button>().interactable = false;
				TopText.GetComponent<UnityEngine.UI.Text>().text = "SELECT MUSIC";
				TopText.transform.FindChild("TextFront").GetComponent<UnityEngine.UI.Text>().text = "SELECT MUSIC";
			break;
			
			// Final step: Next is hidden and Play shown, and MenuButton is left as step 2 set it.
			case 3:
				previousButton.SetActive(true);
				backgroundContent.SetActive(false);
				effectContent.SetActive(false);
				musicContent.SetActive(false);
				fontContent.SetActive(true);
				nextButton.SetActive(false);
				nextButton.GetComponent<UnityEngine.UI.Button>().interactable = false;
				TopText.GetComponent<UnityEngine.UI.Text>().text = "SET UP TEXT";
				TopText.transform.FindChild("TextFront").GetComponent<UnityEngine.UI.Text>().text = "SET UP TEXT";
				playButton.SetActive(true);
			break;
		}
	}
}
