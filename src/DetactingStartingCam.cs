using UnityEngine;

public class DetactingStartingCam : MonoBehaviour {
    public bool StartingCamEntered = false;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Latches true on first contact with a "StartingCam" trigger and is never reset here.
	/// </summary>
	void OnTriggerEnter (Collider col) {
		if (col.gameObject.tag == "StartingCam") {
            StartingCamEntered = true;
		}
	}
}
