/*
 * Sends each collision with a "Cones"-tagged object to a hit counter. It first vibrates the device
 * when the "Vibration" pref is 0. The tutorial scenes "LevelT1.0" and "LevelT1.1" report to
 * TutorialManager, and every other scene reports to GameManager.
 */
using UnityEngine;

public class CountHits : MonoBehaviour {
	GameObject GM, TM;
	GameObject [] Cones;
	// Use this for initialization
	void Start () {
		// Both managers are found by object name once, in Start. Only the one used by the current
		// scene needs to exist.
		GM = GameObject.Find ("GameManager");
		TM = GameObject.Find ("TutorialManager");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnCollisionEnter (Collision col) {
		if (col.gameObject.tag == "Cones") {
            if (PlayerPrefs.GetInt("Vibration") == 0)
            {
                Handheld.Vibrate();
            }
				if (Application.loadedLevelName != "LevelT1.0" && Application.loadedLevelName != "LevelT1.1") {
					GM.GetComponent<GameManager> ().CheckingHits ();
				}
				else {
					TM.GetComponent<TutorialManager> ().CheckingHits ();
				}
			}
	}
}
