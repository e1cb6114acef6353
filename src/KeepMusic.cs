/*
 * Keeps one music object alive across scene loads; a later copy starts playing, then destroys
 * itself if another already exists.
 */
using UnityEngine;

public class KeepMusic : MonoBehaviour
{
	public bool isOn;
	
	void Start()
	{
		DontDestroyOnLoad(gameObject);
		
		PlayMusic();
		
		if(FindObjectsOfType(GetType()).Length > 1)
		{
			Destroy(gameObject);
		}
	}
	
	public void PauseMusic()
	{
		gameObject.GetComponent<AudioSource>().Pause();
	}
	
	public void PlayMusic()
	{
		gameObject.GetComponent<AudioSource>().Play();	
	}
}
