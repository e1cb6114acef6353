/*
 * Builds the Record scene. Six save slots under SaveSpotHolder each carry a SaveSpot numbered 1 to
 * 6, an image, a text pair and a hidden name field. A SaveSpotOrganizer and a RecordVideo are
 * wired to the same bars, holder and menu button, and share the load and erase buttons. The
 * record, load and erase buttons start non-interactable, so taps on them report "is off" until
 * something enables them.
 */
using UnityEngine;
using UnityEngine.UI;
using static Host;

public static partial class Scenes
{
    static void Record()
    {
        GameObject ui = Obj("ui");
        // The setter creates TestPlane before AndroidManager is returned, and its Renderer is
        // added afterwards.
        AndroidManager android = Add<AndroidManager>(ui, a => a.testPlane = Obj("TestPlane", ui));
        Add<Renderer>(android.testPlane);

        GameObject holder = Obj("SaveSpotHolder");
        SaveSpotOrganizer organizer = Add<SaveSpotOrganizer>(holder);
        organizer.message = Obj("Message", null, null, false);
        organizer.topbar = Obj("TopBar");
        organizer.bottombar = Obj("BottomBar");
        for (int i = 1; i <= 6; i++)
        {
            GameObject slot = Obj("SaveSpot" + i, holder, "saveSpot");
            // Add runs the setter at once, so each slot takes the current value of i and is
            // numbered 1 to 6.
            SaveSpot spot = Add<SaveSpot>(slot, s => s.saveSpot = i);
            // Every slot starts with a sprite named "Empty slot".
            Add<Image>(slot, image => image.sprite = new Sprite { name = "Empty slot" });
            OnTap(slot, spot.SelectThis);
            // The TextShadow label is a child of the slot's Text label.
            Label("TextShadow", Label("Text", slot, "").gameObject, "");
            spot.inputField = Obj("InputField", slot, null, false);
            Add<InputField>(spot.inputField);
            Add<EnterName>(spot.inputField);
        }

        organizer.menuButton = Button("MenuButton", null, null);
        ChangeScene menu = Add<ChangeScene>(organizer.menuButton);
        OnTap(organizer.menuButton, () => menu.changeTheScene("MainMenu"));
        // The one button is stored both locally and as the organizer's record button.
        GameObject record = organizer.recordButton = Button("RecordButton", null, null);
        Add<Image>(record, i => i.sprite = new Sprite { name = "Record" });
        RecordVideo recorder = Add<RecordVideo>(record, r =>
        {
            r.cameraGOTarget = Obj("CameraTarget", null, null, false);
            // The load and erase buttons are created inside the setter and assigned to both the
            // recorder and the organizer.
            r.loadButton = organizer.loadButton = Button("LoadButton", null, () => r.playPauseVideo());
            r.eraseButton = organizer.eraseButton = Button("EraseButton", null, organizer.deleteSpot);
            r.NoCamera = Obj("NoCamera", null, null, false);
            r.topBar = organizer.topbar;
            r.bottomBar = organizer.bottombar;
            r.SaveSpotHolder = holder;
            r.menuButton = organizer.menuButton;
            r.loadHighlightImage = new Sprite { name = "Record highlighted" };
        });
        Add<Renderer>(recorder.cameraGOTarget);
        Add<RecordButton>(record);
        OnTap(record, recorder.startStopRecording);
        // The record, load and erase buttons all start non-interactable.
        foreach (GameObject button in new[] { record, organizer.loadButton, organizer.eraseButton }) button.GetComponent<Button>().interactable = false;
        Button("NameButton", null, organizer.SetSpotName);
        Add<StopVideo>(Obj("StopVideo"), s => s.button = record);
        GameObject key = Obj("BackKey");
        Add<AndroidBackButton>(key, b => b.sceneName = "MainMenu");
        Add<ChangeScene>(key);
    }
}
