/*
 * Runs one parking-drift level. It picks the active player car, adds to a drift score while one
 * wheel's sideways friction sits in a sliding range, and ends the level when the car's yaw falls
 * inside the parking window. A park with enough drift shows the reward and the clear menu, while a
 * park below the minimum shows a reminder and frees the car again after six seconds. Cone hits
 * come in through CheckingHits, which plays character reactions and fails the level when Hits
 * reaches zero. Timed steps chain through Invoke by method name, and the money total, sound switch
 * and ad flags pass through PlayerPrefs keys.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
public class GameManager : MonoBehaviour
{
    public GameObject Buttons;
    /// <summary>
    /// When true, Update hides the Buttons object once the intro cameras are done; it is set while
    /// a character scene, an end menu or the pause menu is up.
    /// </summary>
    private bool ButtonsBool;
    /// <summary>
    /// Update checks the parking angle only while this equals 1; this class only ever sets it to 0,
    /// in Start.
    /// </summary>
    public int PlayerEnter;
    public Text SendingToDriftZoneText;
    public GameObject[] ParkingRings;
    private bool isShowingRings;
    public ControllingStartingCams obj;
    public ControllingPlayerCamera camObj;
    public GameObject GotitButton;
    public GameObject StartUpMsgInfo;
    public GameObject StartUpMsgInfoChineese;
    public GameObject Restart;
    public GameObject MainMenuBtn;
    public GameObject next;
    public GameObject Resume;
    public GameObject Restart1;
    public GameObject MainMenuBtn1;
    public Animator angryanimation;
    public GameObject Carl;
    public GameObject BarneyEndLevel;
    public GameObject Barney;
    public GameObject CarHits;
    public GameObject MinDriftScoreMsg;
    public GameObject MinDriftScoreMsgChineese;
    public GameObject pauseMenuBackground;
    public GameObject LevelFailBackGround;
    public GameObject LevelClearBackGround;
    public GameObject HitsIcon;
    public GameObject HitsIconChineese;
    /// <summary>
    /// Remaining cone hits: CheckingHits decrements it and reacts at 2, 1 and 0, and Pause works
    /// only while it is above zero.
    /// </summary>
    public int Hits;
    /// <summary>
    /// Drift strictly above this earns Bonus on top of the reward in CalculateReward.
    /// </summary>
    public int MaxDriftScore;
    /// <summary>
    /// A park with drift below this shows the reminder instead of clearing the level.
    /// </summary>
    public int MinDriftScore;
    public int Bonus;
    /// <summary>
    /// Reward for this run, set by CalculateReward and shown on the clear screen.
    /// </summary>
    private int Money;
    private GameObject PlayerCar;
    public Text TotalDrift;
    public Text speedInfo;
    public Text angle;
    public Text angleInfo;
    public GameObject Reward;
    public GameObject MoneyText;
    public ParkingScript parkingScript;
    /// <summary>
    /// Truncated whole-number form of driftPoints, used for display and for the threshold checks.
    /// </summary>
    private int drift;
    private float driftPoints;
    private Rigidbody playerCarRgBody;
    /// <summary>
    /// ParkingAngle1 and ParkingAngle2 are exclusive bounds in degrees on the car's Y euler angle
    /// (0 to 360): with 80 and 100, a yaw of 90 parks but a yaw of exactly 80 does not.
    /// </summary>
    public int ParkingAngle1;
    public int ParkingAngle2;
    public GameObject MainCamera;
    public Camera StartingCamera;
    public GameObject CharacterCam;
    public GameObject LevelFailCam;
    public GameObject LeftDriftCamera;
    public GameObject RightDriftCamera;
    public GameObject Skip;
    /// <summary>
    /// First WheelCollider found under the active car; its sideways friction extremumValue is the
    /// sliding signal for drift.
    /// </summary>
    private WheelCollider driftCollider;
    /// <summary>
    /// Cones tagged "Cones" at Start; only these are retagged while a hit is handled.
    /// </summary>
    private GameObject[] Cones;
    /// <summary>
    /// Makes sure the intro camera is started only once; SkipTutorial sets it too.
    /// </summary>
    private bool StartingCameraBool;
    /// <summary>
    /// Guards the low-drift reminder; it is cleared when the reminder shows and never set again
    /// here, so the reminder appears once per level.
    /// </summary>
    private bool PlayerWithLessDriftScoreBool;
    private bool GotitBool;
    /// <summary>
    /// Set when hits run out, so DeactivingAnimation leaves the buttons hidden.
    /// </summary>
    private bool LevelFailBool;
    /// <summary>
    /// Static, so it keeps its value across the scene reload that RestartLevel starts.
    /// </summary>
    public static bool RestartPressed;
    private bool LeftButtonPressed;
    private bool RightButtonPressed;

    private static int TMoney;

   private AudioSource Sound;
    /// <summary>
    /// Starts true so that only the first failure sets the UnityAd pref.
    /// </summary>
    private bool LevelFailadBool = true;

    private bool LevelClearadBool;
    /// <summary>
    /// True until Money is added to the stored MoneyT total, so repeated level-end calls add it
    /// once.
    /// </summary>
    private bool MoneyCalulated;
    public GameObject[] MobileButtons;
    private int carangle;
    private int i;
    /// <summary>
    /// Set on clearing; blocks Pause afterwards.
    /// </summary>
    private bool LevelCleared;

    void Start()
    {
        // Needs an object named GameSound with an AudioSource in the scene, or this line throws.
        Sound = GameObject.Find("GameSound").GetComponent<AudioSource>();
        MoneyCalulated = true;
        TMoney = PlayerPrefs.GetInt("MoneyT");
        LevelClearBackGround.SetActive(false);
        LevelFailBackGround.SetActive(false);
        LevelClearadBool = false;
        LevelFailadBool = true;
        LevelCleared = false;
        // Keeps the last active car in camObj.Cars; if none is active, PlayerCar stays null and
        // the Rigidbody lookup below throws.
        for (int i = 0; i < camObj.Cars.Length; i++)
        {
            if (camObj.Cars[i].activeSelf)
            {
                Debug.Log("IN loop");
                PlayerCar = camObj.Cars[i];
                driftCollider = PlayerCar.GetComponentInChildren<WheelCollider>();
            }
        }
        PlayerWithLessDriftScoreBool = true;
        StartUpMsgInfo.GetComponent<Text>().text = "Your Min Drift Score should be " + MinDriftScore + " and Max Drift Score should be " + MaxDriftScore + " for getting BONUS money .Your CAR PARK Angle should be between " + ParkingAngle1 + " and" + ParkingAngle2 + " .";
        StartUpMsgInfoChineese.GetComponent<Text>().text = "您閔漂移分數應該是 " + MinDriftScore + " 和最大漂移得分應該是 " + MaxDriftScore + " 為獲得獎金。你的車位角度應該之間 " + ParkingAngle1 + " 和" + ParkingAngle2 + " .";
        MinDriftScoreMsg.GetComponent<Text>().text = "Your Min Drift Score should be " + MinDriftScore + " for Clearing LEVEL";
        MinDriftScoreMsgChineese.GetComponent<Text>().text = "您閔漂移分數應該是 " + MinDriftScore + " 清除級別";
        Buttons.SetActive(false);
        StartingCameraBool = false;
        playerCarRgBody = PlayerCar.GetComponent<Rigidbody>();
        PlayerEnter = 0;
        ButtonsBool = false;
        GotitBool = false;

        LevelFailBool = false;
        // Collected once, so cones tagged "Cones" later are never handled by the retagging
        // methods.
        Cones = GameObject.FindGameObjectsWithTag("Cones");
        // Main and intro cameras start off; Update turns the intro on once the hero and villain
        // cameras are inactive.
        MainCamera.SetActive(false);
        StartingCamera.enabled = false;
        StartingCamera.GetComponent<Animator>().enabled = false;
        LeftButtonPressed = false;
        RightButtonPressed = false;
    }
    void Update()
    {
        #region Ad S
        // Pause adds 1 to UnityAdBool; at 2 it becomes a UnityAd request and the count resets, so
        // every second pause sets UnityAd.
        if (PlayerPrefs.GetInt("UnityAdBool") == 2)
            {
               
                PlayerPrefs.SetInt("UnityAd", 1);
                PlayerPrefs.SetInt("UnityAdBool", 0);
            }
            #endregion
        // On a valid angle the car is frozen by making its Rigidbody kinematic, then the reminder
        // or the level end is scheduled.
        if (PlayerEnter == 1)
        {
            if (PlayerCar.transform.eulerAngles.y > ParkingAngle1)
            {
                if (PlayerCar.transform.eulerAngles.y < ParkingAngle2)
                {
                    // Drift below MinDriftScore schedules the reminder once; otherwise the level
                    // end follows one second later.
                    if (drift < MinDriftScore)
                    {
                        if (PlayerWithLessDriftScoreBool)
                        {
                            playerCarRgBody.isKinematic = true;
                            Invoke("ShowingDriftScoreInformation", 0.5f);
                        }
                    }
                    else
                    {
                        playerCarRgBody.isKinematic = true;
                        Invoke("ShowingLevelEndAnimation", 1);
                    }
                }
            }
        }

        // These three levels count extremumValue up to 0.9 as sliding instead of 0.8; the lower
        // bound of 0.5 is shared.
        if (Application.loadedLevelName != "Level1.18" && Application.loadedLevelName != "Level1.19" && Application.loadedLevelName != "Level1.20")
        {
            // Drift grows only while extremumValue lies in [0.5, 0.8], both ends inclusive.
            if (driftCollider.sidewaysFriction.extremumValue <= 0.8f)
            {
                if (driftCollider.sidewaysFriction.extremumValue >= 0.5f)
                {
                    // Drift goes up by 60 a second of sliding in game time, whatever the frame
                    // rate: 2 seconds of sliding adds about 120.
                    driftPoints += Time.deltaTime * 60;
                    // Truncates, so 119.9 points shows and compares as 119.
                    drift = (int)driftPoints;
                    // The text is refreshed only while it is visible, and it catches up on the
                    // next sliding frame after being enabled again.
                    if (TotalDrift.enabled)
                    {
                        TotalDrift.text = drift.ToString();
                    }
                }
            }
        }
        else
        {
            if (driftCollider.sidewaysFriction.extremumValue <= 0.9f)
            {
                if (driftCollider.sidewaysFriction.extremumValue >= 0.5f)
                {
                    driftPoints += Time.deltaTime * 60;
                    drift = (int)driftPoints;
                    if (TotalDrift.enabled)
                    {
                        TotalDrift.text = drift.ToString();
                    }
                }
            }
        }
        #region ParkingCheckAngle 
        // Shown each frame as a truncated whole number: a yaw of 271.8 shows as 271.
        carangle = (int)PlayerCar.transform.eulerAngles.y;
        angle.text = carangle.ToString();
        #endregion
        CarHits.GetComponent<Text>().text = Hits.ToString();
        // On the first frame with both intro cameras off, the animated starting camera and the
        // Skip button start.
        if (!obj.HeroCam.activeSelf && !obj.VillanCarCamera.activeSelf && StartingCameraBool == false)
        {
            StartingCamera.enabled = true;
            StartingCamera.GetComponent<Animator>().enabled = true;
            Skip.SetActive(true);
            StartingCameraBool = true;
        }
        // Once the starting camera is also disabled, for example by SkipTutorial, this runs every
        // frame: main camera on, Skip hidden, startup message until Gotit, and Buttons as
        // ButtonsBool says.
        if (!obj.HeroCam.activeSelf && !obj.VillanCarCamera.activeSelf && !StartingCamera.enabled)
        {
            MainCamera.SetActive(true);
            Skip.SetActive(false);
            StartingCamera.GetComponent<Animator>().enabled = false;
            StartingCameraBool = true;
            if (GotitBool == false)
            {
                StartUpMsgInfo.SetActive(true);
                StartUpMsgInfoChineese.SetActive(true);
                GotitButton.SetActive(true);
            }

            if (ButtonsBool == false)
            {
                Buttons.SetActive(true);
            }
            else
            {
                Buttons.SetActive(false);
            }
         
        }
        // A Sound pref of 1 mutes the level by disabling the GameSound source; any other value,
        // including the default 0, enables it.
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            Sound.enabled = false;
        }
        else
        {
            Sound.enabled = true;
        }
    }
    public void RightClickPressed()
    {
        RightButtonPressed = true;
    }

    public void LeftClickPressed()
    {
        LeftButtonPressed = true;
    }

    /// <summary>
    /// Low-drift reminder: clears its guard so it runs once, hides the HUD, shows the character
    /// camera and message, and after 6 seconds DeactivatingForgotMsg undoes all of it.
    /// </summary>
    private void ShowingDriftScoreInformation()
    {
        PlayerWithLessDriftScoreBool = false;
        angryanimation.SetBool("DriftScoreForgotBool", true);
        ButtonsBool = true;
        TotalDrift.enabled = false;
        angle.enabled = false;
        CarHits.SetActive(false);
        HitsIcon.SetActive(false);
        HitsIconChineese.SetActive(false);
        speedInfo.enabled = false;
        angleInfo.enabled = false;
        CharacterCam.SetActive(true);
        MinDriftScoreMsg.SetActive(true);
        MinDriftScoreMsgChineese.SetActive(true);
        Invoke("DeactivatingForgotMsg", 6f);
    }
    private void DeactivatingForgotMsg()
    {
        // Releases the freeze set in Update, so the player can drift more and park again.
        playerCarRgBody.isKinematic = false;
        MinDriftScoreMsg.SetActive(false);
        MinDriftScoreMsgChineese.SetActive(false);

        CharacterCam.SetActive(false);
        angryanimation.SetBool("DriftScoreForgotBool", false);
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
    /// Level clear: UnityAd is set only on the first call, the reward is calculated and shown, and
    /// the end menu appears 4 seconds later.
    /// </summary>
    private void ShowingLevelEndAnimation()
    {
        if (!LevelClearadBool) {
            PlayerPrefs.SetInt("UnityAd", 1);
            LevelClearadBool = true;
            LevelCleared = true;   
        }
        // Stores 1 under the current scene's name.
        PlayerPrefs.SetInt(Application.loadedLevelName, 1);
        #region ParkingCheckAngle 
        carangle = (int)PlayerCar.transform.eulerAngles.y;
        angle.text = carangle.ToString();
        #endregion
        TotalDrift.text = drift.ToString();
        speedInfo.text = "Total Drift";
        CalculateReward();
        Reward.SetActive(true);
        MoneyText.GetComponent<Text>().text = Money.ToString();
        angryanimation.SetBool("HappyBool", true);
        CharacterCam.SetActive(true);
        ButtonsBool = true;
        Invoke("ShowingLevelEndMenu", 4f);
    }
    private void ShowingLevelEndMenu()
    {
        LevelClearBackGround.SetActive(true);
        Restart.SetActive(true);
        MainMenuBtn.SetActive(true);
        next.SetActive(true);
    }
    /// <summary>
    /// Example: MaxDriftScore 500 and Bonus 200 give 850 for a drift of 650, but 500 for a drift of
    /// exactly 500, since the check is strict.
    /// </summary>
    private void CalculateReward()
    {
        if (drift > MaxDriftScore)
        {
            Money = drift + Bonus;
        }
        else
        {
            Money = drift;
        }
        // Only the first call adds Money to the stored MoneyT total; later calls still recompute
        // Money for display.
        if (MoneyCalulated)
        {
            print("Hello is print score testing" + Money);

            PlayerPrefs.SetInt("MoneyT", PlayerPrefs.GetInt("MoneyT") + Money);
            MoneyCalulated = false;
        }
        
       
    }
    public void RestartLevel()
    {
        // Restores normal time, since Pause leaves it at 0.001, before reloading this scene.
        Time.timeScale = 1;
        RestartPressed = true;
        SYNC(Application.loadedLevelName);
    }

    private void SYNC(string name )
    {

       
        Application.LoadLevelAsync(name);
    }
    private void SYNCINT(int i)
    {
        // Scene index 27 goes to index 0 instead of i; otherwise i is loaded, so Next from scene 5
        // loads scene 6.
        if (Application.loadedLevel == 27)
        {
            Application.LoadLevelAsync(0);
        }
        else {
            Application.LoadLevelAsync(i);
        }
      
      
    }
    private void makingObjectDeactiviate()
    {
        Invoke("makingObjectDeactiviateInInvoke", 1f);
    }
    public void MainMenu()
    {
        // Resets the time scale before leaving, as RestartLevel does.
        Time.timeScale = 1;
        StartCoroutine(Load());
        Application.LoadLevel("MainMenuB");
       
    }
    /// <summary>
    /// Shows the handheld activity indicator, then waits 3 seconds; nothing runs after the wait.
    /// </summary>
    private IEnumerator Load()
    {
        
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.InversedLarge);
        Handheld.StartActivityIndicator();
        yield return new WaitForSeconds(3);
    }

    public void CheckingHits()
    {
        // Hits is not clamped: a hit at 0 gives -1, which matches none of the cases below,
        // although the main camera still switches off until DeactivingAnimation.
        Hits--;
        ChangingConesTags();                                    //Using to change the tags of con so that again when car hit back player should not loss hit.
        MainCamera.SetActive(false);                            //Main camera is the camera which is following the player

        if (Hits == 0)                                          //Checking the Hits if they are zero then level has to end
        {
            ButtonsBool = true;
            Carl.SetActive(true);
            // Scene index 2 plays the angry character's end animation; other levels swap Barney
            // for its end-level object.
            if (Application.loadedLevel == 2)
            {
                angryanimation.SetBool("LevelEndBool", true);

            }
            else
            {
                ActivatingBarneyEnd();
            }
            LevelFailCam.SetActive(true);
            LevelFailBool = true;
            Invoke("LevelEndMenu", 4f);
            // UnityAd is set on the first failure only.
            if (LevelFailadBool)
            {
                PlayerPrefs.SetInt("UnityAd", 1);
                LevelFailadBool = false;
            }
        }
        else
    if (Hits == 2)
        {
            angryanimation.SetBool("LookAwayBool", true);
            CharacterCam.SetActive(true);
            // The car stays frozen during the reaction; DeactivingAnimation unfreezes it 5 seconds
            // later.
            playerCarRgBody.isKinematic = true;
            ButtonsBool = true;
        }
        else
            if (Hits == 1)
            {
                angryanimation.SetBool("AngryBool", true);
                CharacterCam.SetActive(true);
                playerCarRgBody.isKinematic = true;
                ButtonsBool = true;
            }
        Invoke("DeactivingAnimation", 5f);                      //Characters final animation
        // Tags return one second after the reaction ends, so cones count again only from then on.
        Invoke("UnChangingConesTag", 6);
    }
    private void LevelEndMenu()
    {
        Restart1.SetActive(true);
        MainMenuBtn1.SetActive(true);
        LevelFailBackGround.SetActive(true);
    }
    private void ActivatingBarneyEnd()
    {
        Barney.SetActive(false);
        BarneyEndLevel.SetActive(true); 
    }
    /// <summary>
    /// Runs 5 seconds after each hit. Hits has already been decremented, so 2 clears LookAwayBool,
    /// 1 clears AngryBool, and any other value clears both.
    /// </summary>
    private void DeactivingAnimation()
    {
        if (LevelFailBool == false)
        {
            ButtonsBool = false;
        }
        playerCarRgBody.isKinematic = false;
        MainCamera.SetActive(true);
        if (Hits == 2)
        {
            angryanimation.SetBool("LookAwayBool", false);
        }
        else
            if (Hits == 1)
            {
                angryanimation.SetBool("AngryBool", false);
            }
            else
            {
                angryanimation.SetBool("LookAwayBool", false);
                angryanimation.SetBool("AngryBool", false);
            }
        CharacterCam.SetActive(false);
    }
    private void ChangingConesTags()
    {
        for (int i = 0; i < Cones.Length; i++)
        {
            Cones[i].tag = "Untagged";
        }
    }
    /// <summary>
    /// Restores the Cones tag on every collected cone, undoing ChangingConesTags.
    /// </summary>
    private void UnChangingConesTag()
    {
        for (int i = 0; i < Cones.Length; i++)
        {
            Cones[i].tag = "Cones";
        }
    }
    /// <summary>
    /// Works only while hits remain and the level is not cleared; each pause adds to UnityAdBool,
    /// which Update reads.
    /// </summary>
    public void Pause()
    {
        if (Hits > 0 && !LevelCleared) {
            PlayerPrefs.SetInt("UnityAdBool", PlayerPrefs.GetInt("UnityAdBool")+1);
            Debug.Log("I am in Pause");
            pauseMenuBackground.SetActive(true);
            ButtonsBool = true;
            Restart.SetActive(true);
            MainMenuBtn.SetActive(true);
            Resume.SetActive(true);
            // 0.001 rather than 0 keeps scaled time moving 1000 times slower, so a 4-second Invoke
            // takes about 4000 real seconds.
            Time.timeScale = 0.001f;
        }
    }
    /// <summary>
    /// Undoes Pause; clearing ButtonsBool lets Update show Buttons again.
    /// </summary>
    public void ResumeFun()
    {
        Time.timeScale = 1;
        pauseMenuBackground.SetActive(false);
        ButtonsBool = false;
        Restart.SetActive(false);
        MainMenuBtn.SetActive(false);
        Resume.SetActive(false);
    }

    /// <summary>
    /// GotitBool keeps Update from showing the startup message again; the HUD labels are enabled
    /// here for play.
    /// </summary>
    public void Gotit()
    {
        StartUpMsgInfo.SetActive(false);
        StartUpMsgInfoChineese.SetActive(false);
        GotitButton.SetActive(false);
        GotitBool = true;
        speedInfo.enabled = true;
        angleInfo.enabled = true;
        angleInfo.text = "Car Angle:";
        angle.enabled = true;
        CarHits.SetActive(true);
        HitsIcon.SetActive(true);
        HitsIconChineese.SetActive(true);
    }
    /// <summary>
    /// With the starting camera disabled, the branch in Update that turns on the main camera runs
    /// from the next frame.
    /// </summary>
    public void SkipTutorial() {
        StartingCamera.GetComponent<Animator>().enabled = false;
        StartingCamera.enabled = false;
        Skip.SetActive(false);
        StartingCameraBool = true;
    }
    public void QuitApp() {
        Application.Quit();
    }
    /// <summary>
    /// On LevelT1.1, if none of the five car keys is set, BMWRED is set to 1; the next scene index
    /// then loads through SYNCINT.
    /// </summary>
    public void Next()
    {
        if (Application.loadedLevelName == "LevelT1.1") {
            if (PlayerPrefs.GetInt("BMWRED") == 0 && PlayerPrefs.GetInt("White") == 0 && PlayerPrefs.GetInt("Silver") == 0 && PlayerPrefs.GetInt("Red") == 0 && PlayerPrefs.GetInt("Benz") == 0) {
                PlayerPrefs.SetInt("BMWRED", 1);
            }
        }
        SYNCINT(Application.loadedLevel +1);
    }
}
