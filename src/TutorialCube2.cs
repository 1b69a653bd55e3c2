/*
 * Trigger that, on a Player entry, freezes the car, hides the speed and drift readouts, and cycles
 * three fixed messages five seconds apart through a coroutine. An Invoke 21 seconds later restores
 * the readouts, releases the car and deactivates this object. The three messages take 15 seconds,
 * so the last one stays up about six seconds longer.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TutorialCube2 : MonoBehaviour {

	private string[] DriftZonePractiseMessages = {"Now there is a Sharp LEFT U TURN ahead","When you reach near red line PRESS LEFT ARROW key until your car starts to drift","Press race pedal when you feel your car drift is about to over"};
	public Text DriftInstructionMessages;
	public Text speedInfo;
	public Text TotalDrift;

	Rigidbody playerCarRgBody;
	public GameObject PlayerCar;

	// Use this for initialization
	void Start () {
	
		playerCarRgBody = PlayerCar.GetComponent<Rigidbody> ();

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col){
		if (DriftInstructionMessages.enabled == false) {
			DriftInstructionMessages.enabled = true;
		}
		// These lines run for any collider, but only a Player entry schedules the restore.
		speedInfo.enabled = false;
		TotalDrift.enabled = false;
		playerCarRgBody.isKinematic = true;
		if (col.gameObject.tag == "Player") {
			StartCoroutine(ShowingInstructionMessages(DriftZonePractiseMessages));
			Invoke("makingObjectDeactiviateInInvoke",21);
		}

	}
	IEnumerator ShowingInstructionMessages(string[] msg){

				for (int j = 0; j<msg.Length;j++) {
						DriftInstructionMessages.text = msg [j];
						yield return new WaitForSeconds (5);

							}

	}
	void makingObjectDeactiviateInInvoke(){
				Debug.Log ("Ins disapper");
				playerCarRgBody.isKinematic = false;
				speedInfo.enabled = true;
				DriftInstructionMessages.enabled = false;
        TotalDrift.enabled = true;
				gameObject.SetActive (false);


	}

}
