using UnityEngine;

public class AndroidBackButton : MonoBehaviour {

	// variable to get the code set on the object
	public string sceneName;

	void Update () {
        // The Android back key arrives as Escape; any sceneName other than these two makes the key
        // do nothing.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
			if(sceneName == "MainMenu"){
				this.gameObject.GetComponent<ChangeScene> ().changeTheScene (sceneName);
			}
			if(sceneName == "Back"){
				GameObject.Find("EntranceSelections").GetComponent<EnteranceBuilder>().changeContent(false);
			}
        }
    }
}
