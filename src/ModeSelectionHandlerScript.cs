/*
 * Runs the mode selection menu. On start it reads the saved cash, total levels and current level
 * from PlayerPrefs and shows them in two labels. Its button handlers open an external web page,
 * play a rewarded ad that adds cash, or load another scene. The difficulty buttons store the
 * chosen difficulty before loading the level selection scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class ModeSelectionHandlerScript : MonoBehaviour {

    public Text usercashText;
    int usercash;

    public Text levelText;
    int totallevels;
    int currentLevel;

    // Use this for initialization
    void Start () {

        usercash = PlayerPrefs.GetInt("UsersCash");
        // The defaults apply only when the key has never been saved, so a fresh install shows
        // "1/30".
        totallevels = PlayerPrefs.GetInt("TotalLevels", 30);
        currentLevel = PlayerPrefs.GetInt("CurrentLevel", 1);

        usercashText.text ="" + usercash;
        levelText.text = "" + currentLevel+"/"+totallevels;



    }
	

    public void moreAppClicked()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio+Works");

    }


    public void watchVideoButton() {
        // If the ad is not loaded yet, the tap does nothing and shows no message.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            Advertisement.Show("rewardedVideo", new ShowOptions { resultCallback = HandleShowResult });
        }
    }

    // Only a fully watched ad pays 500 cash; a skipped or failed one pays nothing.
    void HandleShowResult(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            // This adds to the saved value rather than to the field, so 1200 saved becomes 1700.
            usercash = PlayerPrefs.GetInt("UsersCash") + 500;
            PlayerPrefs.SetInt("UsersCash", usercash);
            usercashText.text = "" + usercash;
        }
    }

    public void backButtonClicked()
    {
        Application.LoadLevel("BusSelection");
    }
    public void easymodeButtonClicked()
    {
        // The modes are stored as 1, 2 and 3 under "ModeSelection", for the next scene to read.
        PlayerPrefs.SetInt("ModeSelection",1);
        Application.LoadLevel("LevelSelection");
    }
    public void normalmodeButtonClicked()
    {
        PlayerPrefs.SetInt("ModeSelection", 2);
        Application.LoadLevel("LevelSelection");
    }
    public void hardmodeButtonClicked()
    {
        PlayerPrefs.SetInt("ModeSelection", 3);
        Application.LoadLevel("LevelSelection");
    }
}
