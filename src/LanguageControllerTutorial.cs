/*
 * Applies the stored language choice to a tutorial scene's UI every frame: a Language pref of 0
 * selects the English sprites and labels, and any other value selects the Chinese ones. Sprites
 * are swapped on each element's Image component, and paired More labels and hit labels are toggled
 * so that only one language shows. The third skip button and the third More label pair are touched
 * only when scene index 2 is loaded.
 */
using UnityEngine;
using UnityEngine.UI;
public class LanguageControllerTutorial : MonoBehaviour
{
    public Button SkipTut1;
    public Button SkipTut2;
    /// <summary>
    /// Used only in scene index 2; in other scenes it is never read.
    /// </summary>
    public Button SkipTut3;
    public Sprite SkipTut1ImageEng;
    public Sprite SkipTut1ImageChineese;

    public Button NextBtn;
    public Sprite NextBtnImageEng;
    public Sprite NextBtnImageChineese;
    
    public Button RestartBtn;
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
   
    public GameObject LevelFail;
    public Sprite LevelFailImgEng;
    public Sprite LevelFailImgChineese;

    public GameObject LevelClear;
    public Sprite LevelClearImgEng;
    public Sprite LevelClearImgChineese;

    public GameObject LevelPause;
    public Sprite LevelPauseImgEng;
    public Sprite LevelPauseImgChineese;

    public Text HitsIcon;
    public Text HitsIconChineese;
    /// <summary>
    /// Three English and three Chinese More labels; the third of each is toggled only in scene
    /// index 2.
    /// </summary>
    public Text MoreBtnEng;
    public Text MoreBtnEng2;
    public Text MoreBtnEng3;
    public Text MoreBtnChineese;
    public Text MoreBtnChineese2;
    public Text MoreBtnChineese3;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // GetInt returns 0 when the key is missing, so English is the default.
        if (PlayerPrefs.GetInt("Language") == 0)
        {
            SkipTut1.GetComponent<Image>().sprite = SkipTut1ImageEng;
            SkipTut2.GetComponent<Image>().sprite = SkipTut1ImageEng;
            MoreBtnEng.enabled = true;
            MoreBtnEng2.enabled = true;
            MoreBtnChineese.enabled = false;
            MoreBtnChineese2.enabled = false;
            // Only scene index 2 has the third skip button and the third More label pair handled
            // here.
            if (Application.loadedLevel == 2)
            {
                SkipTut3.GetComponent<Image>().sprite = SkipTut1ImageEng;
                MoreBtnEng3.enabled = true;
                MoreBtnChineese3.enabled = false;
            }
            HitsIcon.enabled = true;
            HitsIconChineese.enabled = false;
     

            NextBtn.GetComponent<Image>().sprite = NextBtnImageEng;
            RestartBtn.GetComponent<Image>().sprite = RestartBtnImageEng;
            RestartBtn2.GetComponent<Image>().sprite = RestartBtnImageEng;
            ResumeBtn.GetComponent<Image>().sprite = ResumeBtnImageEng;
            MainMenuBtn.GetComponent<Image>().sprite = MainMenuBtnImageEng;
            MainMenuBtn2.GetComponent<Image>().sprite = MainMenuBtnImageEng;
            LevelFail.GetComponent<Image>().sprite = LevelFailImgEng;
            LevelClear.GetComponent<Image>().sprite = LevelClearImgEng;
            LevelPause.GetComponent<Image>().sprite = LevelPauseImgEng;

        }
        else
        {
            // The Chinese branch mirrors the English one element for element, including the scene
            // index 2 check.
            SkipTut1.GetComponent<Image>().sprite = SkipTut1ImageChineese;
            SkipTut2.GetComponent<Image>().sprite = SkipTut1ImageChineese;
            MoreBtnEng.enabled = false;
            MoreBtnEng2.enabled = false;
            MoreBtnChineese.enabled = true;
            MoreBtnChineese2.enabled = true;
            HitsIcon.enabled = false;
            HitsIconChineese.enabled = true;
            if (Application.loadedLevel == 2)
            {
                SkipTut3.GetComponent<Image>().sprite = SkipTut1ImageChineese;
                MoreBtnEng3.enabled = false;
                MoreBtnChineese3.enabled = true;
            }
         
            NextBtn.GetComponent<Image>().sprite = NextBtnImageChineese;
                    RestartBtn.GetComponent<Image>().sprite = RestartBtnImageChineese;
            RestartBtn2.GetComponent<Image>().sprite = RestartBtnImageChineese;
            ResumeBtn.GetComponent<Image>().sprite = ResumeBtnImageChineese;
            MainMenuBtn.GetComponent<Image>().sprite = MainMenuBtnImageChineese;
            MainMenuBtn2.GetComponent<Image>().sprite = MainMenuBtnImageChineese;
            LevelFail.GetComponent<Image>().sprite = LevelFailImgChineese;
            LevelClear.GetComponent<Image>().sprite = LevelClearImgChineese;
            LevelPause.GetComponent<Image>().sprite = LevelPauseImgChineese;

        }
    }
}
