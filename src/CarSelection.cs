/*
 * Runs the car picker on the selection panel. RightCars and LeftCars move an index through the
 * Cars array, show only that car and call CarSelect. CarSelect looks at the shown car's GameObject
 * name and chooses between the Buy button with a price label and the Play button. It also writes a
 * set of PlayerPrefs selection keys ("BMWRED", "Red", "Silver", "White", "Benz") in which one key
 * is 1 and the rest are 0. ChangingCameras and ControllingPlayerCamera read those keys in the
 * level. Buy spends the "MoneyT" balance. PlayLevel loads a scene chosen from lvlsel.Levelname.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class CarSelection : MonoBehaviour {
	public GameObject[] Cars;
	/// <summary>
	/// Index of the car currently shown. RightCars and LeftCars keep it between 0 and 4, and Buy
	/// reads it to pick the price.
	/// </summary>
	int carvalue;
	public LevelSelector lvlsel;
	public Canvas canvas;
	/// <summary>
	/// Set only by CarSelectionBack. It makes the next Update after the object is enabled again
	/// reset to the first car.
	/// </summary>
	bool userWasPresent ;
	public Button PlayLevelbtn, Buybtn, LeftBtn, RightBtn;
	public GameObject MoneyRedCar, CarSelectionPanel, Moneytext;
    /// <summary>
    /// Each price is used twice: in Buy to check and deduct the balance, and in CarSelect for the
    /// "Price:" label.
    /// </summary>
    int RedCarPrice = 800, SilverCarPrice = 1500, PlayerCarPrice = 3000, BenzCarPrice = 5000;
	bool RedCarBought;
	// Use this for initialization
	void Start () {
		FirstCarSelection ();
		// The first car's keys are written before the index is reset, so after Start the shown
		// car, the index and the stored selection all point to entry 0.
		userWasPresent = false;
		carvalue = 0;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Runs only once per return to the panel, because the flag is cleared straight after.
		if (userWasPresent == true) {
			FirstCarSelection ();
			userWasPresent = false;
		}
	}
	/// <summary>
	/// Shows Cars[0] and sets "BMWRED" to 1 and the other four selection keys to 0. This is the
	/// same state CarSelect writes for the "PlayerCar" entry.
	/// </summary>
	void FirstCarSelection () {
        Cars[0].SetActive (true);
		PlayerPrefs.SetInt ("BMWRED", 1);
		PlayerPrefs.SetInt ("Benz", 0);
		PlayerPrefs.SetInt ("Red", 0);
		PlayerPrefs.SetInt ("Silver", 0);
		PlayerPrefs.SetInt ("White", 0);
	}
	public void RightCars() {
		carvalue++;
		// Wraps forward. For example, an index of 4 becomes 5 and then 0.
		if (carvalue > 4) {
			carvalue = 0;
		}
		for (int i = 0; i < Cars.Length; i++) {
			if (i == carvalue) {
				Cars [i].SetActive (true);
				// CarSelect runs only for the one index that is being shown, so the buttons and
				// keys follow the visible car.
				CarSelect (Cars, carvalue);
			} else {
				Cars [i].SetActive (false);
			}

		}
		print ("CarValue: " + carvalue);
	
	}
	public void LeftCars(){
		carvalue--;
		// Wraps backward. For example, an index of 0 becomes -1 and then 4.
		if (carvalue < 0) {
			carvalue = 4;
		}
		for (int i = 0; i < Cars.Length; i++) {
			if (i == carvalue) {
				Cars [i].SetActive (true);
				CarSelect (Cars, carvalue);
			} else {
				Cars [i].SetActive (false);
			}

		}
	}
	/// <summary>
	/// Each branch needs both the matching index and enough balance. If either check fails, nothing
	/// changes. For example, with MoneyT = 1000 and index 1: 1000 &gt;= 800, so "RedCarBought"
	/// becomes 1, the stored balance and label show 200, and Buy is swapped for Play.
	/// </summary>
	public void Buy() {
        if (carvalue == 1 && PlayerPrefs.GetInt ("MoneyT") >= RedCarPrice) {
			PlayerPrefs.SetInt ("RedCarBought", 1);
			Buybtn.gameObject.SetActive (false);
			PlayLevelbtn.gameObject.SetActive (true);
			// The balance is read again here rather than cached, and the new value is written back
			// before the label reads it.
			PlayerPrefs.SetInt ("MoneyT", PlayerPrefs.GetInt ("MoneyT") - RedCarPrice);
			Moneytext.GetComponent<Text> ().text = PlayerPrefs.GetInt("MoneyT").ToString();
			MoneyRedCar.GetComponent<Text> ().text = string.Empty;
		} 
        if (carvalue == 2 && PlayerPrefs.GetInt("MoneyT") >= SilverCarPrice) {
			PlayerPrefs.SetInt ("SilverCarBought", 1);
			Buybtn.gameObject.SetActive (false);
			PlayLevelbtn.gameObject.SetActive (true);
			PlayerPrefs.SetInt ("MoneyT", PlayerPrefs.GetInt ("MoneyT") - SilverCarPrice);
			Moneytext.GetComponent<Text> ().text = PlayerPrefs.GetInt("MoneyT").ToString();
			MoneyRedCar.GetComponent<Text> ().text = string.Empty;

		}
		if (carvalue == 3 && PlayerPrefs.GetInt("MoneyT") >= PlayerCarPrice) {
			PlayerPrefs.SetInt ("PlayerCarBought", 1);
			Buybtn.gameObject.SetActive (false);
			PlayLevelbtn.gameObject.SetActive (true);
			PlayerPrefs.SetInt ("MoneyT", PlayerPrefs.GetInt ("MoneyT") - PlayerCarPrice);
			Moneytext.GetComponent<Text> ().text = PlayerPrefs.GetInt("MoneyT").ToString();
			MoneyRedCar.GetComponent<Text> ().text = string.Empty;

		}
		if (carvalue == 4 && PlayerPrefs.GetInt("MoneyT") >= BenzCarPrice) {
			PlayerPrefs.SetInt ("BenzCarBought", 1);
			Buybtn.gameObject.SetActive (false);
			PlayLevelbtn.gameObject.SetActive (true);
			PlayerPrefs.SetInt ("MoneyT", PlayerPrefs.GetInt ("MoneyT") - BenzCarPrice);
			Moneytext.GetComponent<Text> ().text = PlayerPrefs.GetInt("MoneyT").ToString();
			MoneyRedCar.GetComponent<Text> ().text = string.Empty;

		}
	}
	/// <summary>
	/// Chooses its branch by the car's GameObject name, not by index. For the cars that can be
	/// bought, the saved "...Bought" flag decides whether the price label and Buy button or the
	/// Play button are shown.
	/// </summary>
	void CarSelect(GameObject [] Car, int carvalue){
		// This entry has no bought check, so it is always playable.
		if (Car [carvalue].name == "PlayerCar") {
			MoneyRedCar.GetComponent<Text> ().text = string.Empty;
			Buybtn.gameObject.SetActive (false);
			PlayLevelbtn.gameObject.SetActive (true);
			PlayerPrefs.SetInt ("BMWRED", 1);
			PlayerPrefs.SetInt ("Benz", 0);
			PlayerPrefs.SetInt ("Red", 0);
			PlayerPrefs.SetInt ("Silver", 0);
			PlayerPrefs.SetInt ("White", 0);

		} else if (Car [carvalue].name == "Benz") {
			if (PlayerPrefs.GetInt ("BenzCarBought") != 1) {
                MoneyRedCar.GetComponent<Text>().text = "Price:"+ BenzCarPrice + "$";
                Buybtn.gameObject.SetActive (true);
				PlayLevelbtn.gameObject.SetActive (false);
			} else {
				Buybtn.gameObject.SetActive (false);
				PlayLevelbtn.gameObject.SetActive (true);
				MoneyRedCar.GetComponent<Text> ().text = string.Empty;
			}
			// The selection key is written even when the car is not bought. The Play button stays
			// hidden in that case, so a level can only be started with an owned or free car.
			PlayerPrefs.SetInt ("Benz", 1);
			PlayerPrefs.SetInt ("BMWRED", 0);
			PlayerPrefs.SetInt ("Red", 0);
			PlayerPrefs.SetInt ("Silver", 0);
			PlayerPrefs.SetInt ("White", 0);
		}
		else if(Car[carvalue].name == "RedCar"){
            if (PlayerPrefs.GetInt ("RedCarBought") != 1) {
                print("CarValue: " + carvalue);
                MoneyRedCar.GetComponent<Text>().text = "Price:" + RedCarPrice + "$";
                Buybtn.gameObject.SetActive(true);
				PlayLevelbtn.gameObject.SetActive (false);
			} else {
				Buybtn.gameObject.SetActive (false);
				PlayLevelbtn.gameObject.SetActive (true);
				MoneyRedCar.GetComponent<Text> ().text = string.Empty;
			}
			PlayerPrefs.SetInt ("Red", 1);
			PlayerPrefs.SetInt ("BMWRED", 0);
			PlayerPrefs.SetInt ("Benz", 0);
			PlayerPrefs.SetInt ("Silver", 0);
			PlayerPrefs.SetInt ("White", 0);
		}
		else if(Car[carvalue].name == "Car"){
            if (PlayerPrefs.GetInt ("SilverCarBought") != 1) {
                MoneyRedCar.GetComponent<Text>().text = "Price:" + SilverCarPrice + "$";
                Buybtn.gameObject.SetActive(true);
				PlayLevelbtn.gameObject.SetActive (false);
			} else {
				Buybtn.gameObject.SetActive (false);
				PlayLevelbtn.gameObject.SetActive (true);
				MoneyRedCar.GetComponent<Text> ().text = string.Empty;
			}
			PlayerPrefs.SetInt ("Silver", 1);
			PlayerPrefs.SetInt ("BMWRED", 0);
			PlayerPrefs.SetInt ("Benz", 0);
			PlayerPrefs.SetInt ("Red", 0);
			PlayerPrefs.SetInt ("White", 0);
		}
		else if(Car[carvalue].name == "PlayerCar2"){
			if (PlayerPrefs.GetInt ("PlayerCarBought") != 1) {
                MoneyRedCar.GetComponent<Text>().text = "Price:" + PlayerCarPrice + "$";
                Buybtn.gameObject.SetActive(true);
				PlayLevelbtn.gameObject.SetActive (false);
			} else {
				Buybtn.gameObject.SetActive (false);
				PlayLevelbtn.gameObject.SetActive (true);
				MoneyRedCar.GetComponent<Text> ().text = string.Empty;
			}
			PlayerPrefs.SetInt ("White", 1);
			PlayerPrefs.SetInt ("BMWRED", 0);
			PlayerPrefs.SetInt ("Benz", 0);
			PlayerPrefs.SetInt ("Red", 0);
			PlayerPrefs.SetInt ("Silver", 0);
		}
	}
	/// <summary>
	/// Shows the large inverted handheld activity indicator and then waits 3 seconds while the
	/// async scene load runs.
	/// </summary>
	IEnumerator Load() {

		Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.InversedLarge);
		Handheld.StartActivityIndicator ();
		yield return new WaitForSeconds (3f);
	}
	public void PlayLevel () {
		// The arrows are turned off first so the selection cannot change while the scene loads.
		LeftBtn.enabled = false;
		RightBtn.enabled = false;
		// Maps level names to build indices. "Lvl1.n" loads index n + 2, so "Lvl1.1" loads 3 and
		// "Lvl1.15" loads 17. "Lvl2.n" loads index n + 18, so "Lvl2.0" loads 18 and "Lvl2.9" loads
		// 27. A name with no match loads nothing, and the arrows stay disabled.
		if (lvlsel.Levelname == "Lvl1.1") {
			Application.LoadLevelAsync (3);
			StartCoroutine (Load ());
		} else if (lvlsel.Levelname == "Lvl1.2") {
			Application.LoadLevelAsync (4);
			StartCoroutine (Load ());
		} else if (lvlsel.Levelname == "Lvl1.3") {
			Application.LoadLevelAsync (5);
			StartCoroutine (Load ());
		} else if (lvlsel.Levelname == "Lvl1.4") {
			Application.LoadLevelAsync (6);
			StartCoroutine (Load ());
		} else if (lvlsel.Levelname == "Lvl1.5") {
			Application.LoadLevelAsync (7);
			StartCoroutine (Load ());
		} else if (lvlsel.Levelname == "Lvl1.6") {
			Application.LoadLevelAsync (8);
			StartCoroutine (Load ());
		} else if (lvlsel.Levelname == "Lvl1.7") {
			Application.LoadLevelAsync (9);
			StartCoroutine (Load ());
		} else if (lvlsel.Levelname == "Lvl1.8") {
			Application.LoadLevelAsync (10);
			StartCoroutine (Load ());
		} else if (lvlsel.Levelname == "Lvl1.9") {
			Application.LoadLevelAsync (11);
			StartCoroutine (Load ());
		} else if (lvlsel.Levelname == "Lvl1.10") {
			Application.LoadLevelAsync (12);
			StartCoroutine (Load ());
		} else if (lvlsel.Levelname == "Lvl1.11") {
			Application.LoadLevelAsync (13);
			StartCoroutine (Load ());
		} else if (lvlsel.Levelname == "Lvl1.12") {
			Application.LoadLevelAsync (14);
			StartCoroutine (Load ());
		} else if (lvlsel.Levelname == "Lvl1.13") {
			Application.LoadLevelAsync (15);
			StartCoroutine (Load ());
		} else if (lvlsel.Levelname == "Lvl1.14") {
			Application.LoadLevelAsync (16);
			StartCoroutine (Load ());
		} else if (lvlsel.Levelname == "Lvl2.0") {
			Application.LoadLevelAsync (18);
			StartCoroutine (Load ());
		} else if (lvlsel.Levelname == "Lvl2.1") {
			Application.LoadLevelAsync (19);
			StartCoroutine (Load ());
		} else if (lvlsel.Levelname == "Lvl2.2") {
			Application.LoadLevelAsync (20);
			StartCoroutine (Load ());
		} else if (lvlsel.Levelname == "Lvl2.3") {
			Application.LoadLevelAsync (21);
			StartCoroutine (Load ());
		} else if (lvlsel.Levelname == "Lvl2.4") {
			Application.LoadLevelAsync (22);
			StartCoroutine (Load ());
		} else if (lvlsel.Levelname == "Lvl2.5") {
			Application.LoadLevelAsync (23);
			StartCoroutine (Load ());
		} else if (lvlsel.Levelname == "Lvl2.6") {
			Application.LoadLevelAsync (24);
			StartCoroutine (Load ());
		} else if (lvlsel.Levelname == "Lvl2.7") {
			Application.LoadLevelAsync (25);
			StartCoroutine (Load ());
		} else if (lvlsel.Levelname == "Lvl2.8") {
			Application.LoadLevelAsync (26);
			StartCoroutine (Load ());
		} else if (lvlsel.Levelname == "Lvl1.15") {
			Application.LoadLevelAsync (17);
			StartCoroutine (Load ());
		} 
		else if (lvlsel.Levelname == "Lvl2.9") {
			Application.LoadLevelAsync (27);
			StartCoroutine (Load ());
		}

	}
	/// <summary>
	/// Leaves the panel and sets the picker back to its empty state: every car is hidden, the index
	/// is 0, the price label is cleared, Play is shown and the canvas goes back to screen-space
	/// overlay.
	/// </summary>
	public void CarSelectionBack() {
		for (int i = 0; i < Cars.Length; i++) {
				Cars [i].SetActive (false);
		}
		carvalue = 0;
		CarSelectionPanel.SetActive (false);
		// Read in Update once this object is active again, which restores the first car and its
		// selection keys.
		userWasPresent = true;
		canvas.renderMode = RenderMode.ScreenSpaceOverlay;
		MoneyRedCar.GetComponent<Text> ().text = string.Empty;
		Buybtn.gameObject.SetActive (false);
		PlayLevelbtn.gameObject.SetActive (true);
		// Disabling the object also stops its Update until it is re-enabled.
		gameObject.SetActive (false);

	}

}
