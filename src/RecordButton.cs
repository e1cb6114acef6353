using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the record dot; startStopTimer does nothing as shown.
/// </summary>
public class RecordButton : MonoBehaviour {
	public GameObject RecordDot;
	private bool timerStarted;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public void startStopTimer(){

	}
}
