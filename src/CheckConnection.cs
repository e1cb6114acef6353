/*
 * Decides whether the play button may be used. Without a local-area connection it disables the
 * button and shows a notice. Otherwise it pings an address, and Update waits up to two seconds for
 * the result.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckConnection : MonoBehaviour {
	
	public GameObject playButton;
	public GameObject noConnect;
	Ping ping;
	public string pingAddress = "8.8.8.8";
	private float waitingTime = 2.0f;
	private float pingStartTime;
	
	public void Start () {
		ping = null;
		CheckConnect();
	}
	
	public void CheckConnect () {
		// Only ReachableViaLocalAreaNetwork leads to a ping, so a mobile-data connection is
		// treated as no connection.
		if (Application.internetReachability != NetworkReachability.ReachableViaLocalAreaNetwork) {
			InternetIsNotAvailable();
		}
		else {
			ping = new Ping (pingAddress);
			pingStartTime = Time.time;
		}
	}

	public void Update() {
		if (ping != null) {
			bool stopCheck = true;
			
			// A finished ping marks the connection as up, and 2 seconds with no result marks it as
			// down. Either way ping is cleared, so Update stops checking until CheckConnect runs
			// again.
			if (ping.isDone) {
				InternetAvailable();
			}
			else if (Time.time - pingStartTime < waitingTime) {
				stopCheck = false;
			}
			else {
				InternetIsNotAvailable();
			}

			if (stopCheck) {
				ping = null;				
			}
		}	
	}

	public void TurnOffNotification () {
		if (noConnect.activeSelf == true) {
			noConnect.SetActive(false);
		}
		else {
			return;
		}
	}

	void InternetIsNotAvailable () {
		playButton.GetComponent<PlayVideo> ().isConnected = false;
		playButton.GetComponent<Button> ().interactable = false;
		noConnect.SetActive (true);
	}

	void InternetAvailable () {
		playButton.GetComponent<PlayVideo> ().isConnected = true;
	}
}
