using UnityEngine;

/// <summary>
/// Intro cutscene controller; ends it after 22 seconds or when the intro car stops.
/// </summary>
public class ControllingStartingCams : MonoBehaviour {
	public GameObject VillanCarCamera, HeroCam, Barney, CarlSitting, Carl;
	public MovingCar obj;
	public GameObject SkipStarter;
	bool SkipStarterBool = false;
	bool invokeCam;
	bool invokeCam2;
	float timer;
	// Use this for initialization
	void Awake () {
		VillanCarCamera.SetActive (true);
	}
	void Start () {
		HeroCam.SetActive (false);
		invokeCam = false;
		invokeCam2 = false;
		timer = 0;
		SkipStarterBool = false;
	
	}
	
	// Update is called once per frame
	void Update () {
		timer = timer + Time.deltaTime;
		if (GameManager.RestartPressed) {
			// After a restart the intro ends 22 seconds after load as well, and the flag is
			// cleared.
			if (timer > 22) {
				DeactivatingObjects ();
				gameObject.SetActive (false);
                GameManager.RestartPressed = false;
			}
		} else {
			if (timer > 22) {
				DeactivatingObjects ();
				gameObject.SetActive (false);
			}
		}
		// Every frame the car is stopped another Invoke is queued; invokeCam makes only the first
		// one act.
		if (!obj.isTyreRotating) {
			if(SkipStarterBool == false)
				ControllingCameraInvoke ();
		}
            
	}
	void ControllingCameraInvoke() {
		Invoke ("ControllingCameras", 2);

	}
	public void ControllingCameras() {
		if (invokeCam == false) {
            SkipStarter.SetActive(false);
			VillanCarCamera.SetActive (false);
			CarlSitting.SetActive (false);
			HeroCam.SetActive (true);
			Barney.SetActive (true);
			Carl.SetActive (true);
			Invoke ("showingOtherAnimation", 3.5f);
			Invoke ("ShowingOtherAnimation2", 4.5f);
			invokeCam = true;
		}

	}
	void showingOtherAnimation() {
		Barney.GetComponent<Animator> ().SetBool ("ShowMoneyBool", true);
	}
	void ShowingOtherAnimation2() {
		Carl.GetComponent<Animator> ().SetBool ("NodingBool", true);
	}
	/// <summary>
	/// Guarded by invokeCam2 so the skip button and the timeout cannot tear down the cutscene
	/// twice.
	/// </summary>
	public void DeactivatingObjects () {
		if (invokeCam2 == false) {
			// Blocks further queued camera switches once the intro has been skipped, and makes
			// one already queued do nothing.
			SkipStarterBool = true;
			invokeCam = true;
			SkipStarter.SetActive (false);
			VillanCarCamera.SetActive (false);
			invokeCam2 = true;
			HeroCam.SetActive (false);
			Barney.SetActive (false);
			VillanCarCamera.SetActive (false);
			Carl.SetActive (false);
			CarlSitting.SetActive (false);
			Debug.Log ("Active");
		}

	}
}
