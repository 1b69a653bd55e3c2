using UnityEngine;

public class SpeedIndication : MonoBehaviour {
	
	public GameObject SpeedControl;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}



	/// <summary>
	/// Only the Player-tagged object shows the prompt, but any collider leaving hides it.
	/// </summary>
	void OnTriggerEnter(Collider col){

		if (col.gameObject.tag == "Player") {
			SpeedControl.SetActive(true);
		}
	}
	
	void OnTriggerExit(Collider col){


					SpeedControl.SetActive(false);
		
	}



}
