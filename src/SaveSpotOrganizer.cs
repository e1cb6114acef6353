/*
 * Coordinates the save-slot buttons. It tracks the selected slot as an index into saveSpots and
 * sets the load, record and erase buttons from whether that slot is empty. It forwards thumbnail,
 * naming, fill, exit-while-recording and erase requests to the SaveSpot at selectedSpotIndex.
 * While a name is being typed, the panel is raised and textBeingEntered blocks slot taps until
 * SavedSpotName restores it.
 */
using UnityEngine;
using UnityEngine.UI;

public class SaveSpotOrganizer : MonoBehaviour {

    public string selectedVideoPath;
    /// <summary>
    /// Defaults to 0, so forwarded calls reach the first slot until a slot has been selected.
    /// </summary>
    public int selectedSpotIndex;

    public GameObject message;

    public GameObject topbar;
    public GameObject bottombar;
    public GameObject menuButton;
    public GameObject loadButton;
    public GameObject recordButton;
    public GameObject eraseButton;

    public string currentVidOrientation;


    private GameObject[] saveSpots;

    /// <summary>
    /// Read by SaveSpot.SelectThis to refuse selection while a name is being typed.
    /// </summary>
    public bool textBeingEntered;

    /// <summary>
    /// Recorded once in Start so SavedSpotName can undo the raise done in SetSpotName.
    /// </summary>
    private Vector3 startPos;

    // Use this for initialization
    void Start () {
        startPos = transform.localPosition;
        // The tag search only sizes the array; its first six entries are then replaced by name, so
        // index i holds "SaveSpot(i+1)". At least six tagged objects are needed, or the
        // assignments throw IndexOutOfRangeException.
        saveSpots = GameObject.FindGameObjectsWithTag ("saveSpot");
        saveSpots [0] = GameObject.Find ("SaveSpot1");
        saveSpots [1] = GameObject.Find ("SaveSpot2");
        saveSpots [2] = GameObject.Find ("SaveSpot3");
        saveSpots [3] = GameObject.Find ("SaveSpot4");
        saveSpots [4] = GameObject.Find ("SaveSpot5");
        saveSpots [5] = GameObject.Find ("SaveSpot6");

    }

    public void buttonSelected(GameObject saveSpot){

        
        // Empty slot: only recording is possible. Filled slot: load and erase are possible, and
        // recording is not.
        if (!saveSpot.GetComponent<SaveSpot> ().isEmpty) {
            loadButton.GetComponent<Button> ().interactable = true;
            recordButton.GetComponent<Button> ().interactable = false;
            eraseButton.GetComponent<Button> ().interactable = true;

        } else {
            loadButton.GetComponent<Button> ().interactable = false;
            recordButton.GetComponent<Button> ().interactable = true;
            eraseButton.GetComponent<Button> ().interactable = false;
        }

        for (int i = 0; i < saveSpots.Length; i++) {
			
            // Compared by reference, so the passed object must be one of the six entries for its
            // path and index to be recorded.
            if (saveSpots [i] == saveSpot) {
                selectedVideoPath = saveSpots [i].GetComponent<SaveSpot> ().videoPath;
                selectedSpotIndex = i;
            } else {
                saveSpots [i].GetComponent<SaveSpot> ().isSelected = false;
            }
        }
    }

    public void SaveThumbnail(Texture2D thumbnail){
        saveSpots [selectedSpotIndex].GetComponent<SaveSpot> ().SetSpotThumb (thumbnail);
    }

    public void SaveThumbnailPath(string thumbnailPath){
        saveSpots [selectedSpotIndex].GetComponent<SaveSpot> ().LoadSpotThumb (thumbnailPath);
    }

    public void SetSpotName(){

        textBeingEntered = true;
        saveSpots [selectedSpotIndex].GetComponent<SaveSpot>().SetTheSpotName ();

        // Raises the panel by 29% of the screen height, for example 580 on a 2000-pixel-high
        // screen, presumably to keep the field above the keyboard.
        transform.localPosition = new Vector3(startPos.x, startPos.y + (Screen.height * 0.29f), startPos.z);
    }

    public void SetSpotStates(bool onOrOff){
        for(int i = 0; i < saveSpots.Length; i++){
            saveSpots [i].GetComponent<SaveSpot> ().videoSaving = onOrOff;
        }
    }

    public void SavedSpotName(){
        textBeingEntered = false;

        topbar.SetActive (true);
        bottombar.SetActive (true);

        transform.localPosition = startPos;
    }

    public void ExitedWhileRecording(bool happened){

        // The flag is consumed by the slot's next FillSpot call.
        saveSpots [selectedSpotIndex].GetComponent<SaveSpot> ().exitWhileRecord = happened;
    }

    public void SaveVideo(string path){
        // FillSpot may discard the path when exitWhileRecord is set, yet selectedVideoPath takes
        // the path either way.
        saveSpots [selectedSpotIndex].GetComponent<SaveSpot> ().FillSpot (path);
        menuButton.GetComponent<Button> ().interactable = true;
        selectedVideoPath = path;
        SetSpotStates (false);

    }

    public void deleteSpot(){

        // Does nothing for an empty slot, so the buttons keep their state.
        if (!saveSpots [selectedSpotIndex].GetComponent<SaveSpot> ().isEmpty) {
            loadButton.GetComponent<Button> ().interactable = false;
            eraseButton.GetComponent<Button> ().interactable = false;
            recordButton.GetComponent<Button> ().interactable = true;

            saveSpots [selectedSpotIndex].GetComponent<SaveSpot> ().EmptySpot ();
        }
    }

}
