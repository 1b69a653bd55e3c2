/*
 * Drives the level-selection screen from progress flags saved in PlayerPrefs. Start hides each
 * lock overlay whose level key holds 1. Two of those keys also remove a mode lock and both
 * language versions of its unlock message. Each SelectLevl button handler first checks the key of
 * the level before it. The first two handlers load scenes by build index. The rest record a scene
 * name in Levelname, switch the canvas to camera space and show the second camera and car
 * selection panel. Keys never written read as 0, so their locks stay on.
 */
using UnityEngine;

public class LevelSelector : MonoBehaviour
{

	public Canvas canvas;
	public GameObject CarSelectionPanel;
	public GameObject SecondCamera;
	/// <summary>
	/// Set by the handlers from SelectLevl3 on to the chosen scene name, for example "Lvl1.4". It
	/// keeps its previous value when a gated call is refused.
	/// </summary>
	public string Levelname;
	public GameObject LevlUnlockMsg;
	public GameObject LevlUnlockMsgDriftModeChineese;
	public GameObject LevlUnlockMsg2;
	public GameObject LevlUnlockMsgDriftStuntModeChineese;

	/// <summary>
	/// Needs at least one element; only Lock1[0] is read, and it is tied to the "LevelT1.0" key.
	/// </summary>
	public GameObject[] Lock1;

	/// <summary>
	/// Lock2[i] is hidden by key "Level1.(i+1)", so "Level1.3" = 1 hides Lock2[2]. Fourteen entries
	/// are used, and an index past the array's end throws only when its key is 1.
	/// </summary>
	public GameObject[] Lock2;

	/// <summary>
	/// Lock3[i] is hidden by key "Level2.i" for i from 0 to 8, so nine entries are read.
	/// </summary>
	public GameObject[] Lock3;
	public GameObject DriftModeLock;
	public GameObject StuntModeLock;
	// Use this for initialization
	void Start ()
	{
		// "LevelT1.0" does double duty: it hides the first lock and also removes the drift mode
		// lock and both language versions of its unlock message.
		if (PlayerPrefs.GetInt ("LevelT1.0") == 1) {
			Lock1 [0].SetActive (false);
			LevlUnlockMsg.SetActive (false);
			 LevlUnlockMsgDriftModeChineese.SetActive(false);
			DriftModeLock.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("Level1.1") == 1) {
			Lock2 [0].SetActive (false);		
		}
		if (PlayerPrefs.GetInt ("Level1.2") == 1) {
			Lock2 [1].SetActive (false);		
		}
		if (PlayerPrefs.GetInt ("Level1.3") == 1) {
			Lock2 [2].SetActive (false);		
		}
		if (PlayerPrefs.GetInt ("Level1.4") == 1) {
			Lock2 [3].SetActive (false);		
		}
		if (PlayerPrefs.GetInt ("Level1.5") == 1) {
			Lock2 [4].SetActive (false);		
		}
		if (PlayerPrefs.GetInt ("Level1.6") == 1) {
			Lock2 [5].SetActive (false);		
		}
		if (PlayerPrefs.GetInt ("Level1.7") == 1) {
			Lock2 [6].SetActive (false);		
		}
		// Reaching "Level1.8" also opens the drift-stunt mode, hiding its lock and both unlock
		// messages.
		if (PlayerPrefs.GetInt ("Level1.8") == 1) {
			Lock2 [7].SetActive (false);	
			LevlUnlockMsg2.SetActive (false);
			LevlUnlockMsgDriftStuntModeChineese.SetActive(false);
			StuntModeLock.SetActive(false);
		}
		if (PlayerPrefs.GetInt ("Level1.9") == 1) {
			Lock2 [8].SetActive (false);		
		}
		if (PlayerPrefs.GetInt ("Level1.10") == 1) {
			Lock2 [9].SetActive (false);		
		}
		if (PlayerPrefs.GetInt ("Level1.11") == 1) {
			Lock2 [10].SetActive (false);		
		}
		if (PlayerPrefs.GetInt ("Level1.12") == 1) {
			Lock2 [11].SetActive (false);		
		}
		if (PlayerPrefs.GetInt ("Level1.13") == 1) {
			Lock2 [12].SetActive (false);		
		}
		if (PlayerPrefs.GetInt ("Level1.14") == 1) {
			Lock2 [13].SetActive (false);		
		}
		// The second series uses the key's own number as the index, so "Level2.0" hides Lock3[0].
		if (PlayerPrefs.GetInt ("Level2.0") == 1) {
			Lock3 [0].SetActive (false);		
		}
		if (PlayerPrefs.GetInt ("Level2.1") == 1) {
			Lock3 [1].SetActive (false);		
		}
		if (PlayerPrefs.GetInt ("Level2.2") == 1) {
			Lock3 [2].SetActive (false);		
		}
		if (PlayerPrefs.GetInt ("Level2.3") == 1) {
			Lock3 [3].SetActive (false);		
		}
		if (PlayerPrefs.GetInt ("Level2.4") == 1) {
			Lock3 [4].SetActive (false);		
		}
		if (PlayerPrefs.GetInt ("Level2.5") == 1) {
			Lock3 [5].SetActive (false);		
		}
		if (PlayerPrefs.GetInt ("Level2.6") == 1) {
			Lock3 [6].SetActive (false);		
		}
		if (PlayerPrefs.GetInt ("Level2.7") == 1) {
			Lock3 [7].SetActive (false);		
		}
		if (PlayerPrefs.GetInt ("Level2.8") == 1) {
			Lock3 [8].SetActive (false);		
		}

	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	/// <summary>
	/// Always available: it loads build index 1 asynchronously with no progress check.
	/// </summary>
	public void SelectLevl1 ()
	{
		Application.LoadLevelAsync (1);
	}

	/// <summary>
	/// Loads build index 2 only after "LevelT1.0" is 1; otherwise the press does nothing.
	/// </summary>
	public void SelectLevl2 ()
	{
		if (PlayerPrefs.GetInt ("LevelT1.0") == 1) {
			Application.LoadLevelAsync (2);
		}
	}

	/// <summary>
	/// First level of the 1.x series, so it has no gate. These four steps are shared by every later
	/// handler: record the scene name, set the canvas to ScreenSpaceCamera, then show the second
	/// camera and the car selection panel. Nothing in this class reverts them.
	/// </summary>
	public void SelectLevl3 ()
	{
		Levelname = "Lvl1.1";
		canvas.renderMode = RenderMode.ScreenSpaceCamera;
		SecondCamera.SetActive (true);
		CarSelectionPanel.SetActive (true);
	}

	/// <summary>
	/// The gate pattern for the rest: each handler requires the key of the previous level, so
	/// "Level1.1" = 1 opens "Lvl1.2". With the key absent, GetInt returns 0, nothing is shown and
	/// Levelname is left unchanged.
	/// </summary>
	public void SelectLevl4 ()
	{
		if (PlayerPrefs.GetInt ("Level1.1") == 1) {
			Levelname = "Lvl1.2";
			canvas.renderMode = RenderMode.ScreenSpaceCamera;
			SecondCamera.SetActive (true);
			CarSelectionPanel.SetActive (true);
		}
	}

	public void SelectLevl5 ()
	{
		if (PlayerPrefs.GetInt ("Level1.2") == 1) {
			Levelname = "Lvl1.3";
			canvas.renderMode = RenderMode.ScreenSpaceCamera;
			SecondCamera.SetActive (true);
			CarSelectionPanel.SetActive (true);	
		}
	}

	public void SelectLevl6 ()
	{
		if (PlayerPrefs.GetInt ("Level1.3") == 1) {
			Levelname = "Lvl1.4";
			canvas.renderMode = RenderMode.ScreenSpaceCamera;
			SecondCamera.SetActive (true);
			CarSelectionPanel.SetActive (true);	
		}
	}

	public void SelectLevl7 ()
	{
		if (PlayerPrefs.GetInt ("Level1.4") == 1) {
			Levelname = "Lvl1.5";
			canvas.renderMode = RenderMode.ScreenSpaceCamera;
			SecondCamera.SetActive (true);
			CarSelectionPanel.SetActive (true);	
		}
	}

	public void SelectLevl8 ()
	{
		if (PlayerPrefs.GetInt ("Level1.5") == 1) {
			Levelname = "Lvl1.6";
			canvas.renderMode = RenderMode.ScreenSpaceCamera;
			SecondCamera.SetActive (true);
			CarSelectionPanel.SetActive (true);	
		}
	}

	public void SelectLevl9 ()
	{
		if (PlayerPrefs.GetInt ("Level1.6") == 1) {
			Levelname = "Lvl1.7";
			canvas.renderMode = RenderMode.ScreenSpaceCamera;
			SecondCamera.SetActive (true);
			CarSelectionPanel.SetActive (true);	
		}
	}

	public void SelectLevl10 ()
	{
		if (PlayerPrefs.GetInt ("Level1.7") == 1) {
			Levelname = "Lvl1.8";
			canvas.renderMode = RenderMode.ScreenSpaceCamera;
			SecondCamera.SetActive (true);
			CarSelectionPanel.SetActive (true);	
		}
	}

	public void SelectLevl11 ()
	{
		if (PlayerPrefs.GetInt ("Level1.8") == 1) {
			Levelname = "Lvl1.9";
			canvas.renderMode = RenderMode.ScreenSpaceCamera;
			SecondCamera.SetActive (true);
			CarSelectionPanel.SetActive (true);	
		}
	}

	public void SelectLevl12 ()
	{
		if (PlayerPrefs.GetInt ("Level1.9") == 1) {
			Levelname = "Lvl1.10";
			canvas.renderMode = RenderMode.ScreenSpaceCamera;
			SecondCamera.SetActive (true);
			CarSelectionPanel.SetActive (true);	
		}
	}

	public void SelectLevl13 ()
	{
		if (PlayerPrefs.GetInt ("Level1.10") == 1) {
			Levelname = "Lvl1.11";
			canvas.renderMode = RenderMode.ScreenSpaceCamera;
			SecondCamera.SetActive (true);
			CarSelectionPanel.SetActive (true);	
		}
	}

	public void SelectLevl14 ()
	{
		if (PlayerPrefs.GetInt ("Level1.11") == 1) {
			Levelname = "Lvl1.12";
			canvas.renderMode = RenderMode.ScreenSpaceCamera;
			SecondCamera.SetActive (true);
			CarSelectionPanel.SetActive (true);	
		}
	}

	public void SelectLevl15 ()
	{
		if (PlayerPrefs.GetInt ("Level1.12") == 1) {
			Levelname = "Lvl1.13";
			canvas.renderMode = RenderMode.ScreenSpaceCamera;
			SecondCamera.SetActive (true);
			CarSelectionPanel.SetActive (true);	
		}
	}

	public void SelectLevl16 ()
	{
		if (PlayerPrefs.GetInt ("Level1.13") == 1) {
			Levelname = "Lvl1.14";
			canvas.renderMode = RenderMode.ScreenSpaceCamera;
			SecondCamera.SetActive (true);
			CarSelectionPanel.SetActive (true);	
		}
	}

	/// <summary>
	/// Start of the 2.x series, ungated like SelectLevl3.
	/// </summary>
	public void SelectLevl17 ()
	{
		Levelname = "Lvl2.0";
		canvas.renderMode = RenderMode.ScreenSpaceCamera;
		SecondCamera.SetActive (true);
		CarSelectionPanel.SetActive (true);	
		
	}

	public void SelectLevl18 ()
	{
		if (PlayerPrefs.GetInt ("Level2.0") == 1) {
			Levelname = "Lvl2.1";
			canvas.renderMode = RenderMode.ScreenSpaceCamera;
			SecondCamera.SetActive (true);
			CarSelectionPanel.SetActive (true);	
		}
	}

	public void SelectLevl19 ()
	{
		if (PlayerPrefs.GetInt ("Level2.1") == 1) {
			Levelname = "Lvl2.2";
			canvas.renderMode = RenderMode.ScreenSpaceCamera;
			SecondCamera.SetActive (true);
			CarSelectionPanel.SetActive (true);	
		}
	}

	public void SelectLevl20 ()
	{
		if (PlayerPrefs.GetInt ("Level2.2") == 1) {
			Levelname = "Lvl2.3";
			canvas.renderMode = RenderMode.ScreenSpaceCamera;
			SecondCamera.SetActive (true);
			CarSelectionPanel.SetActive (true);	
		}
	}

	public void SelectLevl21 ()
	{
		if (PlayerPrefs.GetInt ("Level2.3") == 1) {
			Levelname = "Lvl2.4";
			canvas.renderMode = RenderMode.ScreenSpaceCamera;
			SecondCamera.SetActive (true);
			CarSelectionPanel.SetActive (true);	
		}
	}

	public void SelectLevl22 ()
	{
		if (PlayerPrefs.GetInt ("Level2.4") == 1) {
			Levelname = "Lvl2.5";
			canvas.renderMode = RenderMode.ScreenSpaceCamera;
			SecondCamera.SetActive (true);
			CarSelectionPanel.SetActive (true);	
		}
	}

	public void SelectLevl23 ()
	{
		if (PlayerPrefs.GetInt ("Level2.5") == 1) {
			Levelname = "Lvl2.6";
			canvas.renderMode = RenderMode.ScreenSpaceCamera;
			SecondCamera.SetActive (true);
			CarSelectionPanel.SetActive (true);	
		}
	}

	public void SelectLevl24 ()
	{
		if (PlayerPrefs.GetInt ("Level2.6") == 1) {
			Levelname = "Lvl2.7";
			canvas.renderMode = RenderMode.ScreenSpaceCamera;
			SecondCamera.SetActive (true);
			CarSelectionPanel.SetActive (true);	
		}
	}

	public void SelectLevl25 ()
	{
		if (PlayerPrefs.GetInt ("Level2.7") == 1) {
			Levelname = "Lvl2.8";
			canvas.renderMode = RenderMode.ScreenSpaceCamera;
			SecondCamera.SetActive (true);
			CarSelectionPanel.SetActive (true);	
		}
	}

	/// <summary>
	/// Out of numeric order: it continues the 1.x series, needing "Level1.14" to open "Lvl1.15".
	/// </summary>
	public void SelectLevl26 ()
	{
		if(PlayerPrefs.GetInt("Level1.14")==1)
		{
			Levelname="Lvl1.15";
			canvas.renderMode=RenderMode.ScreenSpaceCamera;
			SecondCamera.SetActive(true);
			CarSelectionPanel.SetActive(true);
		}
	}

	/// <summary>
	/// Likewise continues the 2.x series, needing "Level2.8" to open "Lvl2.9".
	/// </summary>
	public void SelectLevl27 ()
	{
		if(PlayerPrefs.GetInt("Level2.8")==1)
		{
			Levelname="Lvl2.9";
			canvas.renderMode=RenderMode.ScreenSpaceCamera;
			SecondCamera.SetActive(true);
			CarSelectionPanel.SetActive(true);
		}
	}

}
