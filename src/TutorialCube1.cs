/*
 * Trigger that pauses the player car and steps through drift instruction messages. On entry it
 * makes the car's rigidbody kinematic, swaps the speed, drift, angle and hits readouts for the
 * instruction panels, Skip and Bar, and then disables its own box collider so it raises no further
 * entries. For a collider tagged Player it calls More at once. Each More call, whether from that
 * entry or from a button, shows message j in one of two languages and then advances j. When j
 * reaches limit, More calls makingObjectDeactiviateInInvoke, which restores the readouts, releases
 * the car and deactivates this object.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialCube1 : MonoBehaviour {

	public string[] DriftZonePractiseMessages;
	public string[] DriftZonePractiseMessagesChineese;
	public GameObject DriftInstructionMessages;
	public GameObject DriftInstructionMessagesChineese;
	public Text speedInfo;
	public Text TotalDrift;
	public Text Angle;
	public Text AngleInfo;
	public GameObject Bar;
	public Text Hits;
	public GameObject HitsIcon;
	public GameObject MoreBtn;
	bool makingObjectDeactivatedBool ;
	Rigidbody playerCarRgBody;
	public GameObject PlayerCar;
	public GameObject Skip;
	/// <summary>
	/// More indexes the message array with every j below limit, so limit must be at most the length
	/// of the array in use.
	/// </summary>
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
	}

	void OnTriggerEnter(Collider col){
		
		if (playerCarRgBody.isKinematic == false) {
			playerCarRgBody.isKinematic = true;
		}
		
		if (DriftInstructionMessages.activeSelf == false) {
			DriftInstructionMessages.SetActive (true);
			DriftInstructionMessagesChineese.SetActive (true);
		}
		if (MoreBtn.activeSelf == false) {
			MoreBtn.SetActive(true);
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
			More();
		}
		gameObject.GetComponent<BoxCollider>().enabled = false;



	}

	public void More(){
		Debug.Log (j);
		// With limit 3, calls made with j at 0, 1 and 2 show messages, and the fourth call ends
		// the tutorial.
		if (j != limit) {
			if(PlayerPrefs.GetInt("Language") == 0){
			DriftInstructionMessages.GetComponent<Text> ().text = DriftZonePractiseMessages [j];
			}
			else{
			DriftInstructionMessagesChineese.GetComponent<Text> ().text = DriftZonePractiseMessagesChineese [j];	
			}
		} else {
			MoreBtn.SetActive(false);

			 makingObjectDeactiviateInInvoke();
		
		}
		j++;
	}
		public void makingObjectDeactiviateInInvoke(){
		MoreBtn.SetActive(false);
		Debug.Log("Ins disapper");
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
		DriftInstructionMessagesChineese.SetActive (false);
		TotalDrift.enabled = true;
		gameObject.SetActive (false);
		Skip.SetActive (false);


	}


}
