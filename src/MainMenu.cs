/*
 * Runs the main menu. It seeds starting money on first launch and keeps the sound and language
 * visuals in step with PlayerPrefs every frame. Button presses open and close panels or write
 * settings. State lives mostly in PlayerPrefs keys: "MoneyT", "Sound", "Vibration", "Language",
 * the control-scheme flags and the level progress keys shared with LevelSelector. Toggles write a
 * key, and Update reapplies what it means on the next frame. The drift and drift-stunt panels open
 * only once the same progress keys that lift their locks are set.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
	public GameObject SettingPanel;
	public GameObject LevelSelectMode;
	public GameObject PractiseMood, DriftMood, DriftStuntMood;
	public GameObject Moneytext;
	public GameObject ScrollViewMode;
	public Button Vibration;
	public Sprite VibrationCross, VibrationTick;
	public Button Sound;
	public Sprite SoundCross, SoundTick;
	public AudioSource MainMenuMusic;
	int Money;
	int temp;
	public GameObject Exit;
	public GameObject[] Cars;
	/// <summary>
	/// Static, so it is shared by every MainMenu instance and survives scene reloads. Start clears
	/// it, which limits the "Intestritial" write in Play to once per menu start.
	/// </summary>
	static bool Interstialbool;
	int carvalue;


	public GameObject LevelSelectionBackGround;

	public Sprite LevelSelectionBackGroundEnglishImage;

	public Sprite LevelSelectionBackGroundChineeseImage;

	public Button PlayMainMenuBtn;

	public Sprite PlayMainMenuBtnEngImage;

	public Sprite PlayMainMenuBtnChineeseImage;

	public Button SettingMainMenuBtn;

	public Sprite SettingMainMenuBtnEngImage;
	
	public Sprite SettingMainMenuBtnChineeseImage;

	public Button MoreMainMenuBtn;

	public Sprite MoreMainMenuBtnEngImage;

	public Sprite MoreMainMenuBtnChineeseImage;

	public Button ShareMainMenuBtn;

	public Sprite ShareMainMenuBtnEngImage;
	
	public Sprite ShareMainMenuBtnChineeseImage;

	public GameObject TextModeSelection;

	public Sprite TextModeSlcEngImage;

	public Sprite TextModeSlcChineeseImage;

	public GameObject SettingBackground;
	public Sprite SettingBackgroundEngImage;
	public Sprite SettingBackgroundChineeseImage;

	public Button SteeringButtonImage;
	public Sprite SteeringButtonEngImage;
	public Sprite SteeringButtonChineeseImage;
	
	public Button ArrowButtonImage;
	public Sprite ArrowButtonEngImage;
	public Sprite ArrowButtonChineeseImage;
	
	public Button TiltButtonImage;
	public Sprite TiltButtonEngImage;
	public Sprite TiltButtonChineeseImage;

	public GameObject PractiseModeEngText;
	public GameObject PractiseModeChineeseText;

	public GameObject DriftModeEngText;
	public GameObject DriftModeChineeseText;
	
	public GameObject DriftStuntModeEngText;
	public GameObject DriftStuntModeChineeseText;
	
	public Text DriftModeUnlockMsgEng;
	public Text DriftModeUnlockMsgChineese;
	
	public Text DriftStuntModeUnlockMsgEng;
	public Text DriftStuntModeUnlockMsgChineese;



	public GameObject CarSelectionImage;

	public Sprite CarSelectionImageEng;

	public Sprite CarSelectionImageChineese;
	
	public Button BuyImage;
	public Sprite BuyImageEng;
	public Sprite BuyImageChineese;
	
	
	public Button PlayButtonImage;
	public Sprite PlayButtonImageEng;
	public Sprite PlayButtonImageChineese;

	public GameObject ExitModeImage;
	public Sprite ExitModeImageEng;
	public Sprite ExitModeImageChineese;

	public Button YesExitImage;
	public Sprite YesExitImageEng;
	public Sprite YesExitImageChineese;


	public Button NoExitImage;
	public Sprite NoExitImageEng;
	public Sprite NoExitImageChineese;

	// Use this for initialization
	void Start ()
	{
		print ("Your current money is:    " + PlayerPrefs.GetInt ("MoneyT"));
		Interstialbool = false;
		carvalue = 0;
		// Starting balance of 300. It is written to "MoneyT" only when "FirstTime" reads 0, which
		// is also what GetInt returns for an absent key. Later starts show the stored "MoneyT"
		// instead.
		Money = 300;
		if (PlayerPrefs.GetInt ("FirstTime") == 0) {
			Debug.Log ("Hello");
			PlayerPrefs.SetInt ("MoneyT", Money);
			PlayerPrefs.SetInt ("FirstTime", 1);
			Moneytext.GetComponent<Text> ().text = Money.ToString ();
		} else {
			Moneytext.GetComponent<Text> ().text = PlayerPrefs.GetInt ("MoneyT").ToString ();
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Language is reapplied every frame, so a change to the "Language" key shows on the next
		// frame without a reload.
		ChangingLanguage ();
		// GetKey is true on every frame the key is held, so holding Escape just keeps the exit
		// panel shown.
		if (Input.GetKey (KeyCode.Escape)) {
			Exit.SetActive (true);
		}
		// "Sound" = 1 means muted: the button shows the cross sprite and the music component is
		// disabled. Any other value, including an unset 0, plays music. Because this runs each
		// frame, it overrides whatever sprite ControllingSound set if the key disagrees.
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			Sound.GetComponent<Image> ().sprite = SoundCross;
			MainMenuMusic.enabled = false;
		} else {
			Sound.GetComponent<Image> ().sprite = SoundTick;
			MainMenuMusic.enabled = true;
		}
	}

	void ChangingLanguage()
	{
		// Only 0 or an unset key selects English; every other value selects the Chinese assets.
		// Both branches set the same objects, so no mix of languages is left over.
		if (PlayerPrefs.GetInt("Language")==0) {
			LevelSelectionBackGround.GetComponent<Image>().sprite=LevelSelectionBackGroundEnglishImage;
			PlayMainMenuBtn.GetComponent<Image>().sprite=PlayMainMenuBtnEngImage;
			SettingMainMenuBtn.GetComponent<Image>().sprite=SettingMainMenuBtnEngImage;
			MoreMainMenuBtn.GetComponent<Image>().sprite=MoreMainMenuBtnEngImage;
			ShareMainMenuBtn.GetComponent<Image>().sprite=ShareMainMenuBtnEngImage;
			TextModeSelection.GetComponent<Image>().sprite=TextModeSlcEngImage;
			SettingBackground.GetComponent<Image>().sprite=SettingBackgroundEngImage;
			SteeringButtonImage.GetComponent<Image>().sprite=SteeringButtonEngImage;
			ArrowButtonImage.GetComponent<Image>().sprite=ArrowButtonEngImage;
			TiltButtonImage.GetComponent<Image>().sprite=TiltButtonEngImage;
			PractiseModeEngText.SetActive(true);
			DriftModeEngText.SetActive(true);
			DriftStuntModeEngText.SetActive(true);

			PractiseModeChineeseText.SetActive(false);
			DriftModeChineeseText.SetActive(false);
			DriftStuntModeChineeseText.SetActive(false);

			// The unlock messages are Text components switched with enabled rather than
			// GameObjects, so their objects stay active.
			DriftModeUnlockMsgEng.enabled=true;
			DriftStuntModeUnlockMsgEng.enabled=true;
			
			DriftModeUnlockMsgChineese.enabled=false;
			DriftStuntModeUnlockMsgChineese.enabled=false;
			CarSelectionImage.GetComponent<Image>().sprite=CarSelectionImageEng;
			BuyImage.GetComponent<Image>().sprite=BuyImageEng;
			
			PlayButtonImage.GetComponent<Image>().sprite=PlayButtonImageEng;
			ExitModeImage.GetComponent<Image>().sprite=ExitModeImageEng;
			YesExitImage.GetComponent<Image>().sprite=YesExitImageEng;
			NoExitImage.GetComponent<Image>().sprite=NoExitImageEng;




		}else{
			LevelSelectionBackGround.GetComponent<Image>().sprite=LevelSelectionBackGroundChineeseImage;
			PlayMainMenuBtn.GetComponent<Image>().sprite=PlayMainMenuBtnChineeseImage;
			SettingMainMenuBtn.GetComponent<Image>().sprite=SettingMainMenuBtnChineeseImage;
			MoreMainMenuBtn.GetComponent<Image>().sprite=MoreMainMenuBtnChineeseImage;
			ShareMainMenuBtn.GetComponent<Image>().sprite=ShareMainMenuBtnChineeseImage;
			TextModeSelection.GetComponent<Image>().sprite=TextModeSlcChineeseImage;
			SettingBackground.GetComponent<Image>().sprite=SettingBackgroundChineeseImage;
			SteeringButtonImage.GetComponent<Image>().sprite=SteeringButtonChineeseImage;
			ArrowButtonImage.GetComponent<Image>().sprite=ArrowButtonChineeseImage;
			TiltButtonImage.GetComponent<Image>().sprite=TiltButtonChineeseImage;
			
			PractiseModeEngText.SetActive(false);
			DriftModeEngText.SetActive(false);
			DriftStuntModeEngText.SetActive(false);
			
			PractiseModeChineeseText.SetActive(true);
			DriftModeChineeseText.SetActive(true);
			DriftStuntModeChineeseText.SetActive(true);
			
			DriftModeUnlockMsgEng.enabled=false;
			DriftStuntModeUnlockMsgEng.enabled=false;
			
			DriftModeUnlockMsgChineese.enabled=true;
			DriftStuntModeUnlockMsgChineese.enabled=true;

			CarSelectionImage.GetComponent<Image>().sprite=CarSelectionImageChineese;

			BuyImage.GetComponent<Image>().sprite=BuyImageChineese;
			
			PlayButtonImage.GetComponent<Image>().sprite=PlayButtonImageChineese;
			ExitModeImage.GetComponent<Image>().sprite=ExitModeImageChineese;
			YesExitImage.GetComponent<Image>().sprite=YesExitImageChineese;
			NoExitImage.GetComponent<Image>().sprite=NoExitImageChineese;




		}
	}

	public void Settings ()
	{
		SettingPanel.SetActive (true);
	}

	public void YesQuit ()
	{
		Application.Quit ();
	}

	public void NoQuit ()
	{
		Exit.SetActive (false);
	}

	public void ControllingVibration ()
	{
		// The button's current sprite is the state: tick turns to cross and stores 1, cross turns
		// to tick and stores 0. A sprite matching neither leaves both unchanged.
		if (Vibration.GetComponent<Image> ().sprite == VibrationTick) {
			Vibration.GetComponent<Image> ().sprite = VibrationCross;
			PlayerPrefs.SetInt ("Vibration", 1);
			Debug.Log ("I am cross");
		} else if (Vibration.GetComponent<Image> ().sprite == VibrationCross) {
			Vibration.GetComponent<Image> ().sprite = VibrationTick;
			PlayerPrefs.SetInt ("Vibration", 0);
			Debug.Log ("I am tick");
		}
	}

	public void ControllingSound ()
	{
		// Unlike vibration, any sprite other than tick falls to the else branch, which unmutes and
		// stores 0.
		if (Sound.GetComponent<Image> ().sprite == SoundTick) {
			Sound.GetComponent<Image> ().sprite = SoundCross;
			PlayerPrefs.SetInt ("Sound", 1);
		} else {
			Sound.GetComponent<Image> ().sprite = SoundTick;
			PlayerPrefs.SetInt ("Sound", 0);
		}
	}

	/// <summary>
	/// Steering, Tilt and Arrows each set their own flag to 1 and the other two to 0, so after any
	/// of them exactly one of the three keys is 1.
	/// </summary>
	public void Steering ()
	{
		PlayerPrefs.SetInt ("Steering", 1);
		PlayerPrefs.SetInt ("Tilt", 0);
		PlayerPrefs.SetInt ("Arrow", 0);
	}

	public void Tilt ()
	{
		PlayerPrefs.SetInt ("Tilt", 1);
		PlayerPrefs.SetInt ("Steering", 0);
		PlayerPrefs.SetInt ("Arrow", 0);
	}

	public void Arrows ()
	{
		PlayerPrefs.SetInt ("Arrow", 1);
		PlayerPrefs.SetInt ("Steering", 0);
		PlayerPrefs.SetInt ("Tilt", 0);
	}

	public void SettingBack ()
	{
		SettingPanel.SetActive (false);
	}

	/// <summary>
	/// Each Back handler hides the shared LevelSelectMode container along with its own mode panel,
	/// mirroring the matching Show handler.
	/// </summary>
	public void LevelPracticeModeBack ()
	{
		LevelSelectMode.SetActive (false);
		PractiseMood.SetActive (false);
	}

	public void LevelDriftModeBack ()
	{
		LevelSelectMode.SetActive (false);
		DriftMood.SetActive (false);
	}

	public void LevelDriftStuntModeBack ()
	{
		LevelSelectMode.SetActive (false);
		DriftStuntMood.SetActive (false);		
	}

	public void ShowPractiseMood ()
	{
		LevelSelectMode.SetActive (true);
		PractiseMood.SetActive (true);
	}

	public void ShowDriftMood ()
	{
		// Gated on "LevelT1.0", the same key that lifts the drift mode lock in LevelSelector;
		// otherwise the press does nothing.
		if (PlayerPrefs.GetInt ("LevelT1.0") == 1) {
			LevelSelectMode.SetActive (true);
			DriftMood.SetActive (true);
		}
	}

	public void ShowDriftStuntMood ()
	{
		// Gated on "Level1.8", matching the key that lifts the stunt mode lock.
		if (PlayerPrefs.GetInt ("Level1.8") == 1) {
			LevelSelectMode.SetActive (true);
			DriftStuntMood.SetActive (true);
		}
	}
	
	public void Play ()
	{
		ScrollViewMode.SetActive (true);
		// Only the first Play after Start writes "Intestritial" = 1; later presses just reopen the
		// scroll view.
		if (!Interstialbool) {
			PlayerPrefs.SetInt ("Intestritial", 1);
			Interstialbool = true;
		}
	}

	public void BackFromScrollViewMode ()
	{
		ScrollViewMode.SetActive (false);
	}

	public void Share ()
	{	
		// Opens a fixed share link through Application.OpenURL.
		Application.OpenURL("http://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/details?id=com.example.cardrift.parkingzone");
	}

	public void More ()
	{
		// Opens a fixed store listing page through Application.OpenURL.
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
	}
}
