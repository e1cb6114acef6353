/*
 * Pauses and resumes a scene with a sliding top bar: PauseGame and UnpauseGame both start
 * ShowHideBar, which toggles on pauseOn. Pausing freezes time and pauses the music while Update
 * slides the bar down; resuming slides it up, and only when that finishes are time, music and the
 * pause panel restored.
 */
using UnityEngine;
using System.Collections;

public class PauseMenu : MonoBehaviour
{
	public GameObject pauseElements;
	public GameObject sceneElements;
	public GameObject topBar;
	public bool pauseOn;
	
	AudioSource music;
	Animator animator;
	Vector3 startPos;
	
	bool isMovingDown;
	bool isMovingUp;
	
	void Start()
	{
		// timeScale is global and survives scene loads, so it is reset here.
		Time.timeScale = 1;
		
		music = sceneElements.GetComponent<AudioSource>();
		animator = pauseElements.GetComponent<Animator>();
		
		startPos = topBar.transform.localPosition;
	}
	
	public void PauseGame()
	{
		music.Pause();	
		
		pauseElements.SetActive(true);
		
		StartCoroutine(ShowHideBar());
	}
	
	public void Update()
	{
		// Steps are a fixed 2 units per frame and are not scaled by time, so the bar still moves
		// while timeScale is 0; starting from start+30, it stops at start+2 after 14 frames.
		if(isMovingDown)
		{
			float newYpos = topBar.transform.localPosition.y - 2;
			
			if(newYpos > startPos.y)
			{
				topBar.transform.localPosition = new Vector3(topBar.transform.localPosition.x, newYpos, topBar.transform.localPosition.z);
			}
			else
			{
				isMovingDown = false;	
			}	
		}
		else if(isMovingUp)
		{
			float newYpos = topBar.transform.localPosition.y + 2;
			
			if(newYpos < startPos.y + 30)
			{
				topBar.transform.localPosition = new Vector3(topBar.transform.localPosition.x, newYpos, topBar.transform.localPosition.z);
			}
			else
			{
				isMovingUp = false;
				Time.timeScale = 1;
				music.Play();
				
				pauseElements.SetActive(false);
				pauseOn = false;
			}	
		}
	}
	
	IEnumerator ShowHideBar()
	{
		if(!pauseOn)
		{
			topBar.transform.localPosition = new Vector3(topBar.transform.localPosition.x, topBar.transform.localPosition.y + 30, topBar.transform.localPosition.z);
			isMovingDown = true;
			Time.timeScale = 0;
			pauseOn = true;
		
			yield return new WaitForSeconds(0.5f);
		}
		else
		{
			topBar.transform.localPosition = new Vector3(topBar.transform.localPosition.x, startPos.y, topBar.transform.localPosition.z);
			isMovingDown = false;
			isMovingUp = true;
		
			yield return new WaitForSeconds(0.5f);	
		}
	}
	
	public void UnpauseGame()
	{
		StartCoroutine(ShowHideBar());
	}
}
