/*
 * Shows the drift tutorial when the player enters this zone. A coroutine shows the ten messages
 * for 5 seconds each, and a timer set for 51 seconds later hides the text, gives physics back to
 * the vehicle and turns the zone off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class DriftZoneInstructions : MonoBehaviour {
	public Text DriftInstructionMessages;

	public GameObject Vehicle;
	Rigidbody rg;
	/// <summary>
	/// Loop counter for the message coroutine, kept as a field.
	/// </summary>
	int i;
	string [] DriftZonePractiseMessages = {"WellCome to Drift Zone", "Here you will learn how to do Drift!!!", "First thing in drifting is controlling Speed", "Keep an eye on your speedometer", 
		"For SHARP TURN your speed should be between 35 to 55kmh", "For U TURN your speed should be between 50 to 80kmh", "Remeber always use handbreak in drifting", 
		"Remeber Practise makes perfect", "Now,Follow Arrows and start drifting","Complete atleast 10 laps! Good Luck"}; 
	
	// Use this for initialization
	void Start () {
		rg = Vehicle.GetComponent <Rigidbody>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider col) {
		// Any collider entering re-enables and clears the text, even one that is not the player.
		if (DriftInstructionMessages.enabled == false) {
			DriftInstructionMessages.enabled = true;
			DriftInstructionMessages.text = string.Empty;
		}
		if (col.gameObject.tag == "Player") {
			StartCoroutine (ShowingInstructionMessages (DriftZonePractiseMessages));
			// Ten messages at 5 seconds each take 50 seconds. The 51-second delay lets the last
			// message stay on screen for its full time before the zone closes.
			Invoke ("makingObjectDeactiviate", 51);
		}
	}
	IEnumerator ShowingInstructionMessages(string [] msg) {
		for (i = 0; i < msg.Length; i++) {
			DriftInstructionMessages.text = msg [i];
			yield return new WaitForSeconds (5);
		}	
	}
	void makingObjectDeactiviate() {
		DriftInstructionMessages.enabled = false;
		rg.isKinematic = false;
		gameObject.SetActive(false);
	}
	void OnTriggerExit(Collider col) {
		if (col.gameObject.tag == "Player") {
			// Leaving the zone makes the vehicle kinematic, which freezes it.
			// makingObjectDeactiviate makes it non-kinematic again when the tutorial ends.
			rg.isKinematic = true;

		}
	}
}
