/*
 * Gives a slow-motion camera cut when the player enters this trigger. The main camera is switched
 * off, and the drift camera that matches the selection key stored by CarSelection is switched on.
 * On exit, the main camera and normal time come back, and outside the scene named "Level2.0" the
 * zone switches itself off.
 */
using UnityEngine;

public class ChangingCameras : MonoBehaviour {
	public Camera CarmainCamera;
	public Camera[] driftCamera;
	// Use this for initialization
	void Start () {
		for (int i = 0; i < driftCamera.Length; i++) {
			driftCamera [i].enabled = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "Player") {
			CarmainCamera.enabled = false;
			// Key-to-camera mapping: BMWRED 0, Red 1, Silver 2, White 3, Benz 4.
			if (PlayerPrefs.GetInt ("BMWRED") == 1) {
				driftCamera [0].enabled = true;
			}
			if (PlayerPrefs.GetInt ("Red") == 1) {
				driftCamera [1].enabled = true;
			}
			if (PlayerPrefs.GetInt ("Silver") == 1) {
				driftCamera [2].enabled = true;
			}
			if (PlayerPrefs.GetInt ("White") == 1) {
				driftCamera [3].enabled = true;
			}
			if (PlayerPrefs.GetInt ("Benz") == 1) {
				driftCamera [4].enabled = true;
			}
			// Game time runs at 30% while inside the zone and is set back to 1 on exit.
			Time.timeScale = 0.3f;
		}
	}
	void OnTriggerExit(Collider col) {
		if (col.gameObject.tag == "Player") {
			CarmainCamera.enabled = true;
			for (int i = 0; i < driftCamera.Length; i++) {
				driftCamera [i].enabled = false;
			}
			Time.timeScale = 1;
            // In "Level2.0" the zone stays active, so it can trigger again on every pass.
            if(Application.loadedLevelName != "Level2.0")
			    gameObject.SetActive (false);
		}
	}
}
