using UnityEngine;
using UnityEngine.UI;
public class LanguageController : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Language 0 is English; any other value selects Chinese in the level controllers.
    /// </summary>
    public  void English() {
        
        PlayerPrefs.SetInt("Language", 0);
    }
    public void Chineese()
    {
        PlayerPrefs.SetInt("Language",1);
       
    }
}
