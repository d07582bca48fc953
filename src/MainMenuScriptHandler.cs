/*
 * Drives the main menu by switching which panel GameObjects are active: the menu buttons, level
 * selection, car selection, settings, and the rate and exit dialogs. Start sets up the opening
 * panels and applies the saved sound and graphics preferences. Each button handler plays a click
 * when sound is on, then swaps panel visibility. Entering level selection stops the camera's
 * Animator, and going back restarts it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenuScriptHandler : MonoBehaviour
{



    public GameObject MainMenuButtons;


    public GameObject RateUsDialog;
    public GameObject ExitDialog;
    public GameObject settingPanel;
    public GameObject levelSelection;
    public GameObject carSelection;
    public GameObject sounds;
    public Camera cam;





    /// <summary>
    /// The camera's follow script is switched off on the menu, and levelBackBtn switches it off
    /// again.
    /// </summary>
    void Awake()
    {
        cam.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().enabled = false;
    }

    void Start()
    {
        UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID",false);
        settingPanel.SetActive(false);
        RateUsDialog.SetActive(false);
        ExitDialog.SetActive(false);
        levelSelection.SetActive(false);
        MainMenuButtons.SetActive(true);

        // The key defaults to 1 (on) when it was never saved. playClick reads the same key, so the
        // sounds object and the click sound follow one setting.
        int sound = PlayerPrefs.GetInt("Sound", 1);
        if (sound == 1)
        {
            sounds.SetActive(true);
        }
        else
        {
            sounds.SetActive(false);
        }

        // Saved choices 1, 2 and 3 map to quality levels 0, 2 and 5. A missing key gives 1 and so
        // level 0. Any other value leaves the quality level unchanged.
        int graphicsLevel = PlayerPrefs.GetInt("GraphicsControls", 1);
        if (graphicsLevel == 1)
        {
            QualitySettings.SetQualityLevel(0);

        }
        if (graphicsLevel == 2)
        {
            QualitySettings.SetQualityLevel(2);
        }
        if (graphicsLevel == 3)
        {
            QualitySettings.SetQualityLevel(5);
        }

    }


    void Update()
    {
        // Each Escape press reopens the exit dialog and tries an ad again.
        if (Input.GetKeyDown(KeyCode.Escape))
        {

            ShowExitDialog();

        }
    }

    public void PlayButtonClicked()
    {
        // This stops the camera's menu animation while a level is chosen. levelBackBtn turns it
        // back on.
        cam.GetComponent<Animator>().enabled = false;
        playClick();
        MainMenuButtons.SetActive(false);
        levelSelection.SetActive(true);
    }
    public void optionBtnCick()
    {
        playClick();
        settingPanel.SetActive(true);
        MainMenuButtons.SetActive(false);

    }

    public void MoreAppsButtonClicked()
    {
        playClick();
        Application.OpenURL("market://search?q=pub:" + "Example Studio");


    }

    public void ShowRateDialog()
    {
        playClick();
        RateUsDialog.SetActive(true);
        MainMenuButtons.SetActive(false);
    }

    public void LikeButtonClicked()
    {
        playClick();
        RateUsDialog.SetActive(false);
        MainMenuButtons.SetActive(true);
        Application.OpenURL("market://details?id=com.example.ramptracks");


    }

    public void LaterButtonClicked()
    {
        playClick();
        RateUsDialog.SetActive(false);
        MainMenuButtons.SetActive(true);
    }

    public void ShowExitDialog()
    {
        playClick();
        // A ready Unity Ads ad is shown. Otherwise the interstitial from the first
        // GoogleMobileAdsDemoScript in the scene is used.
        if(UnityEngine.Advertisements.Advertisement.IsReady())
        {
            UnityEngine.Advertisements.Advertisement.Show();
        }
        else
        {
            FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
        }
        ExitDialog.SetActive(true);
        MainMenuButtons.SetActive(false);
    }

    public void YesButtonClicked()
    {
        playClick();
        Application.Quit();
        Application.Quit();
    }

    public void NoButtonClicked()
    {
        playClick();
        MainMenuButtons.SetActive(true);
        ExitDialog.SetActive(false);
    }


    /// <summary>
    /// This undoes the changes PlayButtonClicked made to the camera and panels.
    /// </summary>
    public void levelBackBtn()
    {
        playClick();
        cam.GetComponent<Animator>().enabled = true;
        cam.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().enabled = false;
        MainMenuButtons.SetActive(true);
        levelSelection.SetActive(false);
    }

    /// <summary>
    /// Goes from car selection back to level selection. The menu buttons stay hidden.
    /// </summary>
    public void busSelectionBackBtn()
    {
        playClick();
      
      
        levelSelection.SetActive(true);
        carSelection.SetActive(false);
    }

    public void playClick()
    {
        // Plays the AudioSource on the object named "Click", looked up by name on every call.
        if (PlayerPrefs.GetInt("Sound", 1) == 1)
        {
            GameObject.Find("Click").GetComponent<AudioSource>().Play();
        }
    }
}
