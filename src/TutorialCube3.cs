/*
 * One-shot tutorial trigger. On entry it freezes the player car's rigidbody, swaps the HUD for the
 * instruction panel, Skip and Bar, and disables its own box collider. For a Player entry, a
 * coroutine writes each message in turn, eight seconds apart, using the shared field j as its
 * index. Update watches for j to reach limit and then invokes makingObjectDeactiviateInInvoke half
 * a second later, which restores the HUD, releases the car and deactivates this object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TutorialCube3 : MonoBehaviour {

	public string[] DriftZonePractiseMessages;
	public GameObject DriftInstructionMessages;
	public Text speedInfo;
	public Text TotalDrift;
	public Text Angle;
	public Text AngleInfo;
	public GameObject Bar;
	public Text Hits;
	public GameObject HitsIcon;
	bool makingObjectDeactivatedBool ;

	Rigidbody playerCarRgBody;
	public GameObject PlayerCar;
	public GameObject Skip;
	public int limit;
	int j;
	// Use this for initialization
	void Start () {
		playerCarRgBody = PlayerCar.GetComponent<Rigidbody> ();
		j = 0;


		makingObjectDeactivatedBool = true;
	}
	
	// Update is called once per frame
	void Update () {
		// The coroutine leaves j equal to the array length. With three messages and a limit of 3,
		// j reaches 3 after the last eight-second wait, 24 seconds after entry. The flag is
		// cleared only when the invoked method runs.
		if (j == limit && makingObjectDeactivatedBool) {
			Invoke("makingObjectDeactiviateInInvoke",0.5f);
		}
	}

	void OnTriggerEnter(Collider col){
		
		if (playerCarRgBody.isKinematic == false) {
			playerCarRgBody.isKinematic = true;
		}
		
		if (DriftInstructionMessages.activeSelf == false) {
			DriftInstructionMessages.SetActive (true);
		}
			Hits.enabled = false;
			HitsIcon.SetActive(false);
			Skip.SetActive (true);
			speedInfo.enabled = false;
			TotalDrift.enabled = false;
			Angle.enabled = false;
			AngleInfo.enabled = false;
			Bar.SetActive (true);

		if (col.gameObject.tag == "Player") {
			StartCoroutine(ShowingInstructionMessages(DriftZonePractiseMessages));
		}
		gameObject.GetComponent<BoxCollider>().enabled = false;



	}

	IEnumerator ShowingInstructionMessages(string[] msg){

				for (j = 0; j<msg.Length;j++) {
			DriftInstructionMessages.GetComponent<Text> ().text = msg [j];
						yield return new WaitForSeconds (8);

							}

	}
	public void makingObjectDeactiviateInInvoke(){
				Debug.Log ("Ins disapper");
		makingObjectDeactivatedBool = false;
				Hits.enabled = true;
		HitsIcon.SetActive (true);
		        TotalDrift.enabled = true;
				Angle.enabled = true;
				AngleInfo.enabled = true;
				Bar.SetActive (false);
				playerCarRgBody.isKinematic = false;
			speedInfo.enabled = true;
				DriftInstructionMessages.SetActive (false);
				TotalDrift.enabled = true;
				gameObject.SetActive (false);
				Skip.SetActive (false);


	}


}
