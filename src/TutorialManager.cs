/*
 * Runs a tutorial level. At start it freezes the player car and shows the first instruction; More
 * then advances through the messages until limit, restores the HUD and releases the car. Each
 * frame, Update adds drift points while the drift wheel's sideways friction extremum is in a band,
 * refreshes the angle and hits readouts, and toggles the music from PlayerPrefs. Once PlayerEnter
 * is 1 and the car's yaw lies strictly between ParkingAngle1 and ParkingAngle2, Update freezes the
 * car and schedules the level-clear screen. CheckingHits counts hits down to a fail screen, and
 * the public handlers pause, resume, skip, restart or change scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialManager : MonoBehaviour {
	public GameObject Buttons;

	bool ButtonsBool;
	public int PlayerEnter;
	public GameObject MoreBtn;
	public GameObject GotitButton;
	public GameObject StartUpMsgInfo;
	public GameObject Restart;
	public GameObject MainMenu;
	public GameObject next;
	public GameObject Resume;

	public Animator angryanimation;

	public GameObject CarHits;
	public GameObject MinDriftScoreMsg;
	//for the level fail
	public GameObject Restart1;
	public GameObject MainMenuBtn1;
	public GameObject pauseMenuBackground;
	public GameObject LevelFailBackGround;
	public GameObject LevelClearBackGround;



	public GameObject HitsIcon;
	public GameObject HitsIconChineese;
	public int Hits;
	public int MaxDriftScore;
	public int MinDriftScore;
	public int Bonus;

	int Money;
	public GameObject Bar;
	public GameObject PlayerCar;
	public Text TotalDrift;
	public Text speedInfo;
	public Text angle;
	public Text angleInfo;
	public GameObject Reward;
	public GameObject MoneyText;
	public ParkingScript parkingScript;
	int drift;
	float driftPoints;
	Rigidbody playerCarRgBody;
	public int ParkingAngle1;
	public int ParkingAngle2;
	public GameObject MainCamera;
	public GameObject CharacterCam;
	public GameObject LevelFailCam;
	public GameObject LeftDriftCamera;
	public GameObject RightDriftCamera;
	public GameObject Skip;
	public WheelCollider driftCollider;
	GameObject[] Cones;
	bool StartingCameraBool;
	bool PlayerWithLessDriftScoreBool;
	bool GotitBool;
	bool LevelFailBool;
	/// <summary>
	/// Because the field is static, it keeps its value across scene loads; RestartLevel sets it
	/// before reloading the current scene.
	/// </summary>
	public static bool RestartPressed;
	bool makingObjectDeactivatedBool ;
	public int limit;
	AudioSource Sound;
	public GameObject[] MobileButtons;
	int carangle;
	int i;
	//for the drift practise cube messages
	public string[] DriftZonePractiseMessages;
	public string[] DriftZonePractiseMessagesChineese;
	public GameObject DriftInstructionMessages;
	public GameObject DriftInstructionMessageChineese;
	// Use this for initialization
	void Start () {
		// An object named GameSound with an AudioSource must be in the scene; otherwise Find
		// returns null and the GetComponent call throws.
		Sound = GameObject.Find ("GameSound").GetComponent<AudioSource>();
		i = 0;
		PlayerWithLessDriftScoreBool = true;
		makingObjectDeactivatedBool = true;

		playerCarRgBody = PlayerCar.GetComponent<Rigidbody> ();
		PlayerEnter = 0;
		ButtonsBool = false;
		GotitBool = false;
		LevelFailBool = false;
		// More runs with i at 0, so the first message appears at once and i becomes 1.
		More();
		playerCarRgBody.isKinematic = true;
		Cones = GameObject.FindGameObjectsWithTag ("Cones");


	}

	// Update is called once per frame
	void Update () {
		if (PlayerEnter == 1) {
			// eulerAngles gives yaw in the range 0 to 360. For example, with ParkingAngle1 at 80
			// and ParkingAngle2 at 100, a yaw of 90 qualifies.
			if(PlayerCar.transform.eulerAngles.y > ParkingAngle1){

				if(PlayerCar.transform.eulerAngles.y < ParkingAngle2){
					playerCarRgBody.isKinematic = true;
					Invoke("ShowingLevelEndAnimation",1);
				}
			}
		}

		

				// 60 points a second of sliding in game time while the sideways extremum is in 0.5
				// to 0.7, whatever the frame rate.
				if (driftCollider.sidewaysFriction.extremumValue <=0.7f) {
						if (driftCollider.sidewaysFriction.extremumValue >=0.5f) {
							driftPoints += Time.deltaTime * 60;
							// driftPoints keeps the fraction and drift truncates it; 2.5 seconds
							// of sliding gives 150.
							drift = (int)driftPoints;
							// Points keep accruing while the readout is hidden.
							if(TotalDrift.enabled){
								TotalDrift.text = drift.ToString ();
							}
							
						}
				}

		carangle = (int)PlayerCar.transform.eulerAngles.y;
				angle.text = carangle.ToString (); 
		CarHits.GetComponent<Text>().text = Hits.ToString();
		//code for background music
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			Sound.enabled = false;
				}
				  else{
					Sound.enabled = true;
						
					}
			

	}

	/// <summary>
	/// Hides the HUD and shows the minimum drift score message with CharacterCam.
	/// DeactivatingForgotMsg undoes this six seconds later and also releases the car.
	/// </summary>
	void ShowingDriftScoreInformation(){
		PlayerWithLessDriftScoreBool = false;
		ButtonsBool = true;
		TotalDrift.enabled = false;
		angle.enabled = false;
		CarHits.SetActive(false);
		HitsIcon.SetActive(false);
		HitsIconChineese.SetActive(false);
		speedInfo.enabled  = false;
		angleInfo.enabled = false;
		CharacterCam.SetActive (true);
		MinDriftScoreMsg.SetActive (true);
		    
		Invoke ("DeactivatingForgotMsg", 6);

		}

	void DeactivatingForgotMsg(){
		playerCarRgBody.isKinematic = false;
				MinDriftScoreMsg.SetActive (false);
				CharacterCam.SetActive (false);
				ButtonsBool = false;
				angle.enabled = true;
		CarHits.SetActive(true);
		HitsIcon.SetActive(true);
		HitsIconChineese.SetActive(true);
				speedInfo.enabled = true;
				angleInfo.enabled = true;
				TotalDrift.enabled = true;

	}

	/// <summary>
	/// Stores 1 under the current scene's name to mark it cleared, shows the clear menu, and writes
	/// the final angle and drift total.
	/// </summary>
	void ShowingLevelEndAnimation(){
		PlayerPrefs.SetInt(Application.loadedLevelName,1);
		LevelClearBackGround.SetActive (true);
		Restart.SetActive (true);
		this.MainMenu.SetActive (true);
		next.SetActive (true);
		carangle = (int)PlayerCar.transform.eulerAngles.y;
		angle.text = carangle.ToString ();
		TotalDrift.text = drift.ToString();
		speedInfo.text = "Total Drift";
		ButtonsBool = true;
	}

	public void More(){
		Debug.Log (i);
		// A Language value of 0 selects the first message array. When i equals limit, the same
		// restore as DeactivatingDriftInstructionMessages runs, plus hiding MoreBtn.
		if (i != limit) {
			if(PlayerPrefs.GetInt("Language") == 0){
			DriftInstructionMessages.GetComponent<Text> ().text = DriftZonePractiseMessages [i];
			}
			else{
				DriftInstructionMessageChineese.GetComponent<Text> ().text = DriftZonePractiseMessagesChineese [i];
			}
		} else {
			MoreBtn.SetActive(false);
			Bar.SetActive(false);
			CarHits.SetActive(true);
			HitsIcon.SetActive(true);
			HitsIconChineese.SetActive(true);
			playerCarRgBody.isKinematic = false;
			speedInfo.enabled = true;
			angle.enabled = true;
			angleInfo.enabled = true;
			makingObjectDeactivatedBool = false;
			DriftInstructionMessages.SetActive (false);
			DriftInstructionMessageChineese.SetActive (false);
			if(Skip.activeSelf == true){
				Skip.SetActive (false);
			}

		}
		i++;

	}
	public void RestartLevel(){
		RestartPressed = true;
		SYNC (Application.loadedLevelName);
	}

		void SYNC(string name){
		Application.LoadLevelAsync (name);
				}
		/// <summary>
		/// From scene index 1 it always loads index 0; otherwise it loads i. Next passes the
		/// current index plus one, so scene 3 leads to 4.
		/// </summary>
		void SYNCINT(int i){

			if (Application.loadedLevel == 1) {
			Application.LoadLevelAsync (0);
			} else {
				Application.LoadLevelAsync (i);
			}
		}

	void makingObjectDeactiviate(){
		Invoke("makingObjectDeactiviateInInvoke",1.0f);
		
	}
	void DeactivatingDriftInstructionMessages(){
		Debug.Log ("Limit for cube");
		Bar.SetActive(false);
		CarHits.SetActive(true);
		HitsIcon.SetActive(true);
		HitsIconChineese.SetActive(true);
		playerCarRgBody.isKinematic = false;
		speedInfo.enabled = true;
		angle.enabled = true;
		angleInfo.enabled = true;
		makingObjectDeactivatedBool = false;
		DriftInstructionMessages.SetActive (false);
		DriftInstructionMessageChineese.SetActive (false);
		if(Skip.activeSelf == true){
			Skip.SetActive (false);
		}

	}
	/// <summary>
	/// Each call removes one hit, and reaching exactly 0 shows the fail menu and LevelFailCam. With
	/// Hits at 3, the third call fails the level.
	/// </summary>
	public void CheckingHits(){
		Hits--;
		if (Hits == 0) {
			ButtonsBool = true;
			LevelFailBackGround.SetActive (true);
			Restart.SetActive (true);
			this.MainMenu.SetActive (true);
			LevelFailCam.SetActive (true);
			LevelFailBool = true;
		}

	}

	/// <summary>
	/// Uses the array captured in Start, so cones that were already untagged are still covered when
	/// UnChangingConesTag restores them.
	/// </summary>
	void ChangingConesTags(){
		for (int i = 0; i<Cones.Length; i++) {
				
			Cones[i].tag = "Untagged";
				}
	}
	void UnChangingConesTag(){
		for (int i = 0; i<Cones.Length; i++) {
			
			Cones[i].tag = "Cones";
		}
	}

	/// <summary>
	/// Ends the instructions without advancing i.
	/// </summary>
	public void SkipTutorial(){
		DeactivatingDriftInstructionMessages ();
		MoreBtn.SetActive (false);
		Skip.SetActive (false);
	}

	/// <summary>
	/// Pausing only makes the car kinematic and shows the menu; ResumeFun reverses both.
	/// </summary>
	public void Pause(){
		playerCarRgBody.isKinematic = true;
		 ButtonsBool = true;
		pauseMenuBackground.SetActive(true);
		Restart.SetActive(true);
		this.MainMenu.SetActive(true);
		Resume.SetActive(true);

	}
	public void ResumeFun(){
		playerCarRgBody.isKinematic = false;
		pauseMenuBackground.SetActive(false);
		ButtonsBool = false;
		Restart.SetActive(false);
		this.MainMenu.SetActive(false);
		Resume.SetActive(false);
	}
	public void MainMenuFun(){
		// Loads by scene name, unlike Next, which loads by index.
		Application.LoadLevel ("MainMenuB");
	}
	public void QuitApp(){
		Application.Quit();
	}
	public void Next(){
		SYNCINT(Application.loadedLevel+1);
	}
}
