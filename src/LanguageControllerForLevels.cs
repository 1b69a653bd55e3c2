/*
 * Applies the stored language choice to a level's UI every frame: a Language pref of 0 selects the
 * English sprites and texts, and any other value selects the Chinese ones. Button and panel images
 * change by assigning a sprite to their Image component, and each paired English and Chinese Text
 * is toggled so that only one of the pair is enabled. Because this runs in Update, a change to the
 * pref shows on the next frame.
 */
using UnityEngine;
using UnityEngine.UI;
public class LanguageControllerForLevels : MonoBehaviour
{
    /// <summary>
    /// Both skip buttons share the SkipTut1 sprite pair.
    /// </summary>
    public Button SkipTut1;
    public Button SkipTut2;
    public Sprite SkipTut1ImageEng;
    public Sprite SkipTut1ImageChineese;

    public Button NextBtn;
    public Sprite NextBtnImageEng;
    public Sprite NextBtnImageChineese;
    
    public Button RestartBtn;
    /// <summary>
    /// RestartBtn2 and MainMenuBtn2 get the same sprites as RestartBtn and MainMenuBtn.
    /// </summary>
    public Button RestartBtn2;
    public Sprite RestartBtnImageEng;
    public Sprite RestartBtnImageChineese;
   
    public Button ResumeBtn;
    public Sprite ResumeBtnImageEng;
    public Sprite ResumeBtnImageChineese;
 
    public Button MainMenuBtn;
    public Button MainMenuBtn2;
    public Sprite MainMenuBtnImageEng;
    public Sprite MainMenuBtnImageChineese;
 
    /// <summary>
    /// LevelFail, LevelClear and LevelPause are GameObjects, so each needs an Image component for
    /// the sprite swap.
    /// </summary>
    public GameObject LevelFail;
    public Sprite LevelFailImgEng;
    public Sprite LevelFailImgChineese;

    public GameObject LevelClear;
    public Sprite LevelClearImgEng;
    public Sprite LevelClearImgChineese;

    public GameObject LevelPause;
    public Sprite LevelPauseImgEng;
    public Sprite LevelPauseImgChineese;
   
    /// <summary>
    /// Paired labels: in each branch, exactly one label of each language pair ends up enabled.
    /// </summary>
    public Text HitsIcon;
    public Text HitsIconChineese;
    public Text startupMessageEng;
    public Text startupMessageChineese;
    public Text MinDriftScoreEng;
    public Text MinDriftScoreChineese;

    public Button Gotit;
    public Sprite GotitEng;
    public Sprite GotitChineese;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
        // GetInt returns 0 when the key is missing, so English is the default until
        // LanguageController stores 1.
        if (PlayerPrefs.GetInt("Language") == 0)
        {
            SkipTut1.GetComponent<Image>().sprite = SkipTut1ImageEng;
            SkipTut2.GetComponent<Image>().sprite = SkipTut1ImageEng;
            HitsIcon.enabled = true;
            HitsIconChineese.enabled = false;
            MinDriftScoreEng.enabled = true;
            MinDriftScoreChineese.enabled = false;

            
            NextBtn.GetComponent<Image>().sprite = NextBtnImageEng;
            RestartBtn.GetComponent<Image>().sprite = RestartBtnImageEng;
            RestartBtn2.GetComponent<Image>().sprite = RestartBtnImageEng;
            ResumeBtn.GetComponent<Image>().sprite = ResumeBtnImageEng;
            MainMenuBtn.GetComponent<Image>().sprite = MainMenuBtnImageEng;
            MainMenuBtn2.GetComponent<Image>().sprite = MainMenuBtnImageEng;
            LevelFail.GetComponent<Image>().sprite = LevelFailImgEng;
            LevelClear.GetComponent<Image>().sprite = LevelClearImgEng;
            LevelPause.GetComponent<Image>().sprite = LevelPauseImgEng;
            startupMessageEng.enabled = true;
            startupMessageChineese.enabled = false;
            Gotit.GetComponent<Image>().sprite = GotitEng;
        }
        else
        {
            // In this branch the Chinese sprites and labels take over; the set of elements matches
            // the English branch.
            HitsIcon.enabled = false;
            HitsIconChineese.enabled = true;
            SkipTut1.GetComponent<Image>().sprite = SkipTut1ImageChineese;
            SkipTut2.GetComponent<Image>().sprite = SkipTut1ImageChineese;
            
            NextBtn.GetComponent<Image>().sprite = NextBtnImageChineese;
            RestartBtn.GetComponent<Image>().sprite = RestartBtnImageChineese;
            RestartBtn2.GetComponent<Image>().sprite = RestartBtnImageChineese;
            ResumeBtn.GetComponent<Image>().sprite = ResumeBtnImageChineese;
            MainMenuBtn.GetComponent<Image>().sprite = MainMenuBtnImageChineese;
            MainMenuBtn2.GetComponent<Image>().sprite = MainMenuBtnImageChineese;
            LevelFail.GetComponent<Image>().sprite = LevelFailImgChineese;
            LevelClear.GetComponent<Image>().sprite = LevelClearImgChineese;
            LevelPause.GetComponent<Image>().sprite = LevelPauseImgChineese;
            startupMessageEng.enabled = false;
            startupMessageChineese.enabled = true;
            MinDriftScoreEng.enabled = false;
            MinDriftScoreChineese.enabled = true;
            Gotit.GetComponent<Image>().sprite = GotitChineese;
        }
	}
}
