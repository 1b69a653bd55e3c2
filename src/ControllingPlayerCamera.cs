/*
 * Picks the player's car in Awake from the PlayerPrefs selection keys written by CarSelection. It
 * activates that car, points the RCC_Camera's playerCar at it and deactivates every other car.
 * Awake runs before any Start, so the camera target is set before the level begins.
 */
using UnityEngine;

public class ControllingPlayerCamera : MonoBehaviour {
	public RCC_Camera camObj;
	public GameObject[] Cars;
	// Use this for initialization
	void Awake () {
		// Key-to-index mapping: BMWRED 0, Red 1, Silver 2, Benz 3, White 4. The blocks run in
		// order, so if several keys were 1, the last matching block decides which car is left.
		if (PlayerPrefs.GetInt ("BMWRED") == 1) {
			Debug.Log ("I am called");
			Cars [0].SetActive (true);
			camObj.playerCar = Cars [0].transform;
			foreach( GameObject Car in Cars){
			// Other cars are switched off by GameObject name. The indexed car stays active only if
			// its name matches the string checked here.
			if (Car.name!= "PlayerCar") {
				Car.SetActive (false);
			}
			}
		} 
		if (PlayerPrefs.GetInt ("Red") == 1) {
			Debug.Log ("I am called");
			Cars [1].SetActive (true);
			camObj.playerCar = Cars [1].transform;
			foreach( GameObject Car in Cars){
			if (Car.name!= "RedCar") {
				Car.SetActive (false);
			}
			}
		}
		if (PlayerPrefs.GetInt ("Silver") == 1) {
			Debug.Log ("I am called");
			Cars [2].SetActive (true);
			camObj.playerCar = Cars [2].transform;
			foreach( GameObject Car in Cars){
			if (Car.name!= "Car") {
				Car.SetActive (false);
			}
			}
		}
		if (PlayerPrefs.GetInt ("Benz") == 1) {
			Debug.Log ("I am called");
			Cars [3].SetActive (true);
            camObj.playerCar = Cars [3].transform;
			foreach( GameObject Car in Cars){
			if (Car.name!= "Benz") {
				Car.SetActive (false);
					Debug.Log ("Deactivate");
			}
			}
		}
		if (PlayerPrefs.GetInt ("White") == 1) {
			Debug.Log ("I am called");
			Cars [4].SetActive (true);
			camObj.playerCar = Cars [4].transform;
			foreach( GameObject Car in Cars){
			if (Car.name!= "PlayerCar2") {
				Car.SetActive (false);
			}
			}
		}

	}

	// Update is called once per frame
	void Update () {
		
	}
}
