/*
 * Carries its object across scene loads. An instance that finds more than one of this component
 * present in Awake destroys its own object.
 */
using UnityEngine;

public class DontDestroyOnLoad : MonoBehaviour {
	void Awake(){
		DontDestroyOnLoad(this);
		
		if(FindObjectsOfType( GetType()).Length>1)
		{
			Destroy(gameObject);
		}
	}
}
