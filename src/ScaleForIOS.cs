using UnityEngine;

/// <summary>
/// Holds a flag only; Start does no work.
/// </summary>
public class ScaleForIOS : MonoBehaviour {

    public bool isCamera;

    // Use this for initialization
    void Start () {
    }
}
