/*
 * Each instance is a UI button for one numbered save slot that holds a recorded video's path,
 * title and landscape orientation. These values persist in PlayerPrefs under keys built from
 * saveSpot. Start restores the slot from those keys, FillSpot writes them after a recording, and
 * EmptySpot clears them and deletes the video file. Thumbnails passed to SetSpotThumb or
 * LoadSpotThumb are shown on the Image and written as a PNG into persistentDataPath. Selection,
 * naming and button states go through the SaveSpotOrganizer found among the parents, which
 * forwards thumbnail, naming, fill and erase requests to whichever slot it has selected.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;


public class SaveSpot : MonoBehaviour {
    /// <summary>
    /// Drives the enlarged scale in Update. SelectThis sets it, and the organizer clears it when
    /// another slot is chosen.
    /// </summary>
    public bool isSelected;
    public string videoPath;
    /// <summary>
    /// Slot number appended to every PlayerPrefs key and to the thumbnail file name; for example, 3
    /// gives "video3", "title3", "direction3" and "SavedScreen3.png".
    /// </summary>
    public int saveSpot;
    public GameObject inputField;
    public Material materialToUse;
    private Text[] texts;
    private GameObject textGameObject;
    public string vidOrientation;
    /// <summary>
    /// Set through the organizer's ExitedWhileRecording; when true, the next FillSpot discards the
    /// recording instead of storing it, then resets this flag.
    /// </summary>
    public bool exitWhileRecord;
    /// <summary>
    /// While true, SelectThis ignores taps; the organizer's SetSpotStates writes it on every slot
    /// at once.
    /// </summary>
    public bool videoSaving;
    private Sprite defaultImage;

    /// <summary>
    /// Turns false when Start finds a stored path or FillSpot runs; the organizer reads it to
    /// decide which buttons to enable.
    /// </summary>
    public bool isEmpty = true;

    // Use this for initialization
    void Start () {
        vidOrientation = string.Empty;
        textGameObject = transform.FindChild ("Text").gameObject;
        // Every Text under the "Text" child shows the same title, so each label update loops over
        // this whole array.
        texts = textGameObject.GetComponentsInChildren<Text> ();

        string key = "video" + saveSpot;
        // Kept so EmptySpot can put the original sprite back after a thumbnail has replaced it.
        defaultImage = GetComponent<Image> ().sprite;

        videoPath = PlayerPrefs.GetString (key);
        // PlayerPrefs.GetString returns an empty string for a missing key, so a slot never filled,
        // or cleared by EmptySpot, shows "Empty".
        if (videoPath != string.Empty) {
            isEmpty = false;
            vidOrientation = PlayerPrefs.GetString ("direction" + saveSpot);
            string valueTitle = "title" + saveSpot;
            string titleValue = PlayerPrefs.GetString (valueTitle);
            for (int i = 0; i < texts.Length; i++) {
                texts [i].text = titleValue;
            }
        } else {
            for (int i = 0; i < texts.Length; i++) {
                texts [i].text = "Empty";
            }
        }
    }
	
	// Update is called once per frame
	void Update () {
	    if(isSelected){
            transform.localScale = new Vector3(1.15f,1.15f,1.15f);
        }else{
            transform.localScale = new Vector3(1,1,1);
        }
	}

    public void SelectThis() {
        // Taps are ignored while a video is being saved or while a slot name is being typed.
        if (!videoSaving && !GetComponentInParent<SaveSpotOrganizer> ().textBeingEntered) {
            isSelected = true;
            // The orientation is pushed before buttonSelected runs, so the organizer holds this
            // slot's orientation from the moment it is selected.
            GetComponentInParent<SaveSpotOrganizer>().currentVidOrientation = vidOrientation;
            GetComponentInParent<SaveSpotOrganizer> ().buttonSelected (this.gameObject);
        }
    }

    public void SetSpotThumb(Texture2D thumbnail){
        thumbnail.wrapMode = TextureWrapMode.Clamp;
        // The sprite covers the whole texture, which the button shows at its own size.
        GetComponent<Image>().sprite = Sprite.Create(thumbnail, new Rect(0, 0, thumbnail.width, thumbnail.height), this.gameObject.GetComponent<RectTransform>().pivot);

        // Written as a PNG named by slot number, so a new thumbnail overwrites the slot's previous
        // file.
        byte[] bytes = thumbnail.EncodeToPNG ();
        File.WriteAllBytes (Application.persistentDataPath + "/SavedScreen" + saveSpot + ".png", bytes);


        GetComponent<Image> ().material = materialToUse;
    }

    public void LoadSpotThumb(string thumbnailPath){

        byte[] fileBytes = File.ReadAllBytes (thumbnailPath);
        // The 1x1 size is only a placeholder; LoadImage resizes the texture to the decoded image's
        // dimensions.
        Texture2D fileTexture = new Texture2D (1,1);
        fileTexture.LoadImage (fileBytes);

        GetComponent<Image>().sprite = Sprite.Create(fileTexture, new Rect(0, 0, fileTexture.width, fileTexture.height), this.gameObject.GetComponent<RectTransform>().pivot);
        GetComponent<Image> ().material = materialToUse;

        fileTexture.wrapMode = TextureWrapMode.Clamp;
        // Re-encodes the loaded image into the slot's own PNG file, the same file SetSpotThumb
        // writes.
        byte[] bytes = fileTexture.EncodeToPNG ();
        File.WriteAllBytes (Application.persistentDataPath + "/SavedScreen" + saveSpot + ".png", bytes);
    }

    public void SaveSpotName(){

        textGameObject.SetActive (true);
        string nameValue = inputField.GetComponent<InputField> ().text;
        Debug.Log (nameValue);
        // A blank entry falls back to a default title; slot 2 with an empty field is stored as
        // "Video 2".
        if(nameValue == string.Empty){
            nameValue = "Video " + saveSpot;
        }

        for (int i = 0; i < texts.Length; i++) {
            texts [i].text = nameValue;
        }

        inputField.SetActive (false);

        string nameTitle = "title" + saveSpot;
        PlayerPrefs.SetString (nameTitle, nameValue);

        // Lets the organizer clear textBeingEntered and move the panel back to its start position.
        GetComponentInParent<SaveSpotOrganizer> ().SavedSpotName ();
    }

    /// <summary>
    /// Swaps the labels for the input field and opens the keyboard; SaveSpotName reverses the swap.
    /// </summary>
    public void SetTheSpotName(){
        inputField.SetActive (true);
        inputField.GetComponent<EnterName> ().OpenKeyboard ();
        textGameObject.SetActive (false);
    }


    public void FillSpot(string path){
        if(!exitWhileRecord){
            videoPath = path;
            string key = "video" + saveSpot;
            PlayerPrefs.SetString (key, path);
        
            isEmpty = false;

            for (int i = 0; i < texts.Length; i++) {
                texts [i].text = "Video " + saveSpot;
            }
            PlayerPrefs.SetString ("title" + saveSpot, "Video " + saveSpot);

            string dirValue = "direction" + saveSpot;

            // Only the two landscape orientations are recorded; any other device orientation
            // leaves the direction key and vidOrientation as they were.
            if (Input.deviceOrientation == DeviceOrientation.LandscapeLeft) {
                PlayerPrefs.SetString (dirValue, "left");
                vidOrientation = "left";
	  				
            } else if (Input.deviceOrientation == DeviceOrientation.LandscapeRight) {

                PlayerPrefs.SetString (dirValue, "right");
                vidOrientation = "right";
            }

            GetComponentInParent<SaveSpotOrganizer>().currentVidOrientation = vidOrientation;

            // Clears videoSaving on all slots so taps are accepted again.
            GetComponentInParent<SaveSpotOrganizer> ().SetSpotStates (false);

            // A filled slot can be loaded or erased but not recorded over, matching
            // buttonSelected's rule for non-empty slots.
            GetComponentInParent<SaveSpotOrganizer> ().eraseButton.GetComponent<Button> ().interactable = true;
            GetComponentInParent<SaveSpotOrganizer> ().loadButton.GetComponent<Button> ().interactable = true;
            GetComponentInParent<SaveSpotOrganizer> ().recordButton.GetComponent<Button> ().interactable = false;

        }else{
            // The recording is discarded: the buttons are set as for an empty slot, and the slot's
            // stored path and title are left untouched.
            GetComponentInParent<SaveSpotOrganizer> ().eraseButton.GetComponent<Button> ().interactable = false;
            GetComponentInParent<SaveSpotOrganizer> ().loadButton.GetComponent<Button> ().interactable = false;
            GetComponentInParent<SaveSpotOrganizer> ().recordButton.GetComponent<Button> ().interactable = true;
            GetComponentInParent<SaveSpotOrganizer> ().SetSpotStates (false);
            exitWhileRecord = false;
            return;
        }

    }

    public void EmptySpot(){

        inputField.SetActive (false);
        textGameObject.SetActive (true);



        for(int i = 0; i < texts.Length; i++){
            texts [i].text = "Empty";
        }

        GetComponent<Image>().sprite = defaultImage;
        // Dropping the material keeps the default sprite from being drawn with the thumbnail
        // material.
        GetComponent<Image> ().material = null;


        // The keys are overwritten with empty strings, which Start later reads as an empty slot.
        string key = "video" + saveSpot;
        PlayerPrefs.SetString (key, string.Empty);

        string valueTitle = "title" + saveSpot;
        PlayerPrefs.SetString (valueTitle, string.Empty);

        string spotDir = "direction" + saveSpot;
        PlayerPrefs.SetString (spotDir, string.Empty);

        isEmpty = true;

        // File.Delete throws on an empty path, so the deletion runs only when a path is stored.
        if (videoPath != string.Empty) {

            File.Delete (videoPath);
        }
        videoPath = string.Empty;

    }
}
