/*
 * Shows and hides a policy panel with privacy and licence pages. The licence always opens as its
 * Android variant. A link button opens the privacy page in the device browser and is greyed out
 * when the device reports no network.
 */
using UnityEngine;
using UnityEngine.UI;

public class PolicyMenu : MonoBehaviour {

	public GameObject menu;
	public Button linkButton;

	public GameObject eula;
	public GameObject eulaIOS;
	public GameObject eulaAndroid;
	public GameObject privacy;

	public PageManager eulaIOSPageManager;
	public PageManager eulaAndroidPageManager;
	public PageManager privacyPageManager;


	public void openMenu(){
		menu.SetActive (true);
		// Reachability is checked only when the menu opens, so a connection lost while it is open
		// leaves the button enabled.
		if (Application.internetReachability.Equals (NetworkReachability.NotReachable)) {
			linkButton.interactable = false;
		} else {
			linkButton.interactable = true;
		}
	}

	public void closeMenu(){
		privacy.SetActive (false);
		eula.SetActive (false);
		eulaIOS.SetActive (false);
		eulaAndroid.SetActive (false);
		menu.SetActive (false);
	}

	public void openPrivacy(){
		privacy.SetActive (true);
		eula.SetActive (false);
		privacyPageManager.openPages ();

	}
	public void openEULA(){

		privacy.SetActive (false);
		eula.SetActive (true);
		eulaIOS.SetActive (false);
		eulaAndroid.SetActive (true);
		eulaAndroidPageManager.openPages ();
	}

	public void openPrivacyLink(){
		Application.OpenURL ("http://corporate.toymaker.example/privacy-statement.aspx");
	}
}
