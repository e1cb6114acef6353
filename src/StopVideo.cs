/*
 * Each press of mouse button 0 calls stopVid, which works on the RecordVideo component of button.
 * It pauses playback if playing, and stops the recording if recording. videoStopped is set only
 * when a recording is stopped, after which stopVid does nothing.
 */
using UnityEngine;

public class StopVideo : MonoBehaviour {

    public GameObject button;
    RecordVideo videoVariables;
    public bool videoStopped;

	// Use this for initialization
	void Start () {
        videoVariables = button.GetComponent<RecordVideo>();

	}
	
	// Update is called once per frame
	void Update () {

        if (Input.GetMouseButtonDown(0))
        {
            stopVid();
        }
	}

    public void stopVid()
    {
        if (!videoStopped)
        {
            // Playback is handled before the recording is stopped.
            if (videoVariables.isPlaying)
            {
                videoVariables.playPauseVideo();
            }

            if (videoVariables.isRecording)
            {
                videoStopped = true;
                videoVariables.startStopRecording();
            }
        }

    }
}
