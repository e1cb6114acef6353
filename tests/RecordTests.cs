/*
 * Exercises the save slots on the recording screen: recording into a slot, naming it, reloading,
 * playing, erasing, abandoning a recording, and writing thumbnails and camera stills. Three places
 * must agree: the slot label text, the PlayerPrefs keys ending in the one-based slot number, and
 * files in the test folder. The organizer's selectedSpotIndex is zero-based while slot objects and
 * keys are one-based, so slot 3 is index 2.
 */
using System.IO;
using Prime31;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RecordTests : GameTest
{
    static SaveSpotOrganizer Organizer { get { return Get<SaveSpotOrganizer>("SaveSpotHolder"); } }
    static bool On(string button) { return Get<Button>(button).interactable; }
    static string SlotText(int n) { return Find("SaveSpot" + n).transform.FindChild("Text").GetComponent<Text>().text; }

    [Fact]
    public void ARecordingIsSavedToItsSlotNamedPlayedAndErased()
    {
        Steps("device:camera", "device:landscape-left");
        Load("Record");
        // Recording into slot 2 writes an Android video file and gives the slot a default title
        // from its number. It also stores the landscape side as the slot's direction.
        Steps("tap:SaveSpot2", "tap:RecordButton");
        string video = Path.Combine(folder, "AndroidVideo1");
        Assert.True(File.Exists(video));
        Assert.Equal("Video 2", SlotText(2));
        Assert.Equal(video, PlayerPrefs.GetString("video2"));
        Assert.Equal("left", PlayerPrefs.GetString("direction2"));
        Assert.True(On("LoadButton") && On("EraseButton") && !On("RecordButton"));

        // Finishing the typed text ends text entry and updates both the label and the title key.
        Steps("tap:NameButton", "type:Ring walk");
        Assert.Equal("Ring walk", SlotText(2));
        Assert.Equal("Ring walk", PlayerPrefs.GetString("title2"));
        Assert.False(Organizer.textBeingEntered);

        // Reloading the scene shows the title is read back from PlayerPrefs.
        Load("Record");
        Assert.Equal("Ring walk", SlotText(2));
        Steps("tap:SaveSpot2", "tap:LoadButton");
        Assert.Contains("movie played: " + video, heard);
        Assert.Equal("left", Organizer.currentVidOrientation);
        Steps("tap:EraseButton");
        Assert.Equal("Empty", SlotText(2));
        // Erasing clears all three keys for the slot, so their concatenation is empty, and deletes
        // the video file.
        Assert.Equal("", PlayerPrefs.GetString("video2") + PlayerPrefs.GetString("title2") + PlayerPrefs.GetString("direction2"));
        Assert.False(File.Exists(video));
    }

    [Fact]
    public void RecordChecksPermissionAndCameraAndAnEmptyNameGivesVideoN()
    {
        Steps("device:no-permission");
        Load("Record");
        // Without permission the tap only highlights the record button, and the slot stays empty.
        Steps("tap:SaveSpot1", "tap:RecordButton");
        Assert.Equal("Record highlighted", Get<Image>("RecordButton").sprite.name);
        Assert.Equal("Empty", SlotText(1));
        Steps("device:camera", "device:no-camera", "tap:RecordButton");
        Assert.True(Find("NoCamera").activeSelf);
        // An empty typed name falls back to "Video" plus the slot number. No landscape state was
        // set, so no direction is stored.
        Steps("device:camera", "tap:RecordButton", "tap:NameButton", "type:");
        Assert.Equal("Video 1", SlotText(1));
        Assert.Equal("", PlayerPrefs.GetString("direction1"));
    }

    [Fact]
    public void ButtonsFollowTheSlotAndSelectionIsLockedWhileSavingOrTyping()
    {
        Steps("device:camera");
        Load("Record");
        // An empty slot enables only recording, and a filled slot enables only load and erase.
        Steps("tap:SaveSpot1", "tap:RecordButton", "tap:SaveSpot4");
        Assert.True(On("RecordButton") && !On("LoadButton") && !On("EraseButton"));
        Steps("tap:SaveSpot1");
        Assert.True(!On("RecordButton") && On("LoadButton") && On("EraseButton"));
        Assert.Equal(0, Organizer.selectedSpotIndex);

        // While SetSpotStates(true) locks the spots, or while a name is being typed, tapping
        // another slot leaves the selection unchanged.
        Organizer.SetSpotStates(true);
        Steps("tap:SaveSpot3");
        Assert.Equal(0, Organizer.selectedSpotIndex);
        Organizer.SetSpotStates(false);
        Steps("tap:NameButton", "tap:SaveSpot3");
        Assert.Equal(0, Organizer.selectedSpotIndex);
        Steps("type:Entrance", "tap:SaveSpot3");
        Assert.Equal(2, Organizer.selectedSpotIndex);
        Assert.False(Get<SaveSpot>("SaveSpot1").isSelected);

        // The erase button is off for the empty slot 3, so the tap is only logged. Calling
        // deleteSpot directly with slot 3 selected leaves slot 1's title intact.
        Steps("tap:EraseButton");
        Assert.Contains("tap: EraseButton is off", heard);
        Organizer.deleteSpot();
        Assert.Equal("Entrance", SlotText(1));
        Assert.Equal("", PlayerPrefs.GetString("title3"));
    }

    [Fact]
    public void ARecordingAbandonedIsDiscarded()
    {
        Load("Record");
        Steps("tap:SaveSpot5");
        // Marking the exit before the save arrives makes SaveVideo discard the recording. After
        // one engine step slot 5 is still empty and the spot's exit flag is reset.
        Organizer.ExitedWhileRecording(true);
        Organizer.SaveVideo(Path.Combine(folder, "AndroidVideo4"));
        Engine.Step();
        Assert.Equal("Empty", SlotText(5));
        Assert.Equal("", PlayerPrefs.GetString("video5"));
        Assert.True(On("RecordButton") && !On("LoadButton"));
        Assert.False(Get<SaveSpot>("SaveSpot5").exitWhileRecord);
    }

    [Fact]
    public void ThumbnailsAndCameraStillsAreWrittenForTheSelectedSlot()
    {
        Steps("device:camera", "device:screen=120x200@420");
        Load("Record");
        Steps("tap:SaveSpot3");
        // A thumbnail is written as SavedScreen plus the one-based slot number and also becomes
        // the slot's sprite. It keeps the source width: 8 here, and 5 for the file-path variant
        // below.
        Organizer.SaveThumbnail(new Texture2D(8, 6));
        Texture2D saved = new Texture2D(1, 1);
        saved.LoadImage(File.ReadAllBytes(Path.Combine(folder, "SavedScreen3.png")));
        Assert.Equal(8, saved.width);
        Assert.Equal(8, Get<Image>("SaveSpot3").sprite.texture.width);

        string other = Path.Combine(folder, "other.png");
        File.WriteAllBytes(other, new Texture2D(5, 4).EncodeToPNG());
        Steps("tap:SaveSpot6");
        Organizer.SaveThumbnailPath(other);
        saved.LoadImage(File.ReadAllBytes(Path.Combine(folder, "SavedScreen6.png")));
        Assert.Equal(5, saved.width);
        Assert.Equal(5, Get<Image>("SaveSpot6").sprite.texture.width);

        RecordVideo recorder = Get<RecordVideo>("RecordButton");
        // The screenshot coroutine hides the slot holder and runs the camera. After about a second
        // it restores the holder, stops the camera and writes a still at the 120 by 200 screen
        // size, passing its path to the Android manager with the thumbnail flag set.
        recorder.StartCoroutine(recorder.takeScreenshotAndroid());
        Assert.Null(Find("SaveSpotHolder"));
        Assert.True(recorder.cameraTexture.isPlaying);
        Engine.Play(1.1f);
        Assert.NotNull(Find("SaveSpotHolder"));
        Assert.False(recorder.cameraTexture.isPlaying);
        string still = Path.Combine(folder, "AndroidImage5");
        Assert.Equal(still, Get<AndroidManager>("ui").imagePath);
        Assert.True(Get<AndroidManager>("ui").thumbnail);
        saved.LoadImage(File.ReadAllBytes(still));
        Assert.Equal(120, saved.width);
        Assert.Equal(200, saved.height);
        Assert.Equal(0f, saved.GetPixel(10, 10).r);
    }

    [Fact]
    public void APickedPictureIsScaledInItsFileToATenthAndShownOnTheTestPlane()
    {
        Load("Record");
        string photo = Path.Combine(folder, "photo.png");
        // A 200 by 150 picture becomes 20 by 15, a tenth per side, both on the test plane and in
        // the rewritten file.
        File.WriteAllBytes(photo, new Texture2D(200, 150).EncodeToPNG());
        Steps("device:photo=" + photo);
        Texture shown = Find("TestPlane").GetComponent<Renderer>().material.mainTexture;
        Assert.Equal(20, shown.width);
        Assert.Equal(15, shown.height);
        Texture2D file = new Texture2D(1, 1);
        file.LoadImage(File.ReadAllBytes(photo));
        Assert.Equal(20, file.width);
        // Raising the chooser event on the already scaled file divides again, so 20 wide becomes
        // 2.
        EtceteraAndroidManager.RaisePhotoChooserSucceeded(photo);
        Assert.Equal(2, Find("TestPlane").GetComponent<Renderer>().material.mainTexture.width);
    }
}
