/*
 * A selectable music option that previews its song. On a tap while unselected, it loads "Songs/"
 * plus musicName from Resources into the shared "SelectedMusic" AudioSource, plays it, pauses any
 * "BackgroundMusic" source and reports itself to EnteranceBuilder.
 */
using UnityEngine;

public class SelectMusic : MonoBehaviour {

    /// <summary>
    /// Public, so writing it directly skips the scale change made by the isSelected setter.
    /// </summary>
    public bool _isSelected = false;
    public string musicName;

    public bool isSelected{

        get{

            return _isSelected;

        }

        set{
            _isSelected = value;
            if(!_isSelected){
                transform.localScale = new Vector3(1,1,1);
            }else{
                transform.localScale = new Vector3(1.15f,1.15f,1.15f);
            }

        }
    }

    AudioSource audio;
    bool isSongPlaying = false;

    void Start(){
        audio = GameObject.Find("SelectedMusic").GetComponent<AudioSource>();
    }

    public void SelectThis(){
        // Taps on an already selected option do nothing until something sets isSelected back to
        // false.
        if (!isSelected) {
            AudioClip tempSong = new AudioClip ();
            // Resources.Load returns null when no clip matches that name.
            tempSong = (AudioClip)Resources.Load ("Songs/" + musicName, typeof(AudioClip));
            audio.clip = tempSong;
            _playAudio ();

            // For audio replacement

            if (GameObject.Find ("BackgroundMusic")) {
                GameObject.Find ("BackgroundMusic").GetComponent<AudioSource> ().Pause ();
            }

            GetComponentInParent<EnteranceBuilder>().SelectTheMusic(this.gameObject, musicName);
            // Set after the report, so the enlarged scale applies once the builder has been told.
            isSelected = true;
        }
    }

    void _playAudio(){
        audio.Play();
        isSongPlaying = true;
    }
}
