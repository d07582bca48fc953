/*
 * Runs the in-game pause menu and its settings panel. Start reads three saved PlayerPrefs keys
 * ("Sound", "GraphicsControls", "Controls"), highlights the matching option images and shows or
 * hides the matching entries of GameplayScript.GameButtons. Each click handler updates the
 * highlights, applies the change at once and writes the key back, so the next Start restores the
 * same choice. Pausing sets Time.timeScale to 0 and shows an ad. Resume, restart and home set the
 * time scale back to 1 and clear the static isGamePaused flag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class PauseMenuScript : MonoBehaviour
{
    public GameObject PauseDialog;
    /// <summary>
    /// Static, so there is one value shared across the game, and other scripts can read it without
    /// a reference to this component.
    /// </summary>
    public static bool isGamePaused;

    public GameObject buttons;
    public GameObject steering;
    public GameObject tilt;

    public GameObject soundON;
    public GameObject soundOFF;
    /// <summary>
    /// Holds the last value read from the "Sound" key: 1 means sound is on, and any other value
    /// means off.
    /// </summary>
    int num; public GameObject Sounds;

    public GameObject high, medium, low;

    // Use this for initialization
    void Start()
    {
        // The default of 1 means sound starts on when the key has never been saved.
        num = PlayerPrefs.GetInt("Sound", 1);
        if (num == 1)
        {
            soundON.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            soundOFF.GetComponent<Image>().color = new Color32(101, 101, 101, 255);
            Sounds.SetActive(true);
        }
        else
        {
            soundON.GetComponent<Image>().color = new Color32(101, 101, 101, 255);
            soundOFF.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            Sounds.SetActive(false);
        }

        // Saved values 1, 2 and 3 map to low, medium and high. Any other value matches no branch,
        // so all three images keep the colors set in the scene.
        int graphicscontrols = PlayerPrefs.GetInt("GraphicsControls", 1);
        if (graphicscontrols == 1)
        {
            low.GetComponent<Image>().color = new Color32(255, 255, 24, 255);
            medium.GetComponent<Image>().color = new Color32(101, 101, 101, 255);
            high.GetComponent<Image>().color = new Color32(101, 101, 101, 255);
        }
        
        if (graphicscontrols == 2)
        {
            low.GetComponent<Image>().color = new Color32(101, 101, 101, 255);
            medium.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            high.GetComponent<Image>().color = new Color32(101, 101, 101, 255);
        }        

        if (graphicscontrols == 3)
        {
            low.GetComponent<Image>().color = new Color32(101, 101, 101, 255);
            medium.GetComponent<Image>().color = new Color32(101, 101, 101, 255);
            high.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        }


        // The default of 2 selects the buttons layout when no choice has been saved.
        int controlsoptions = PlayerPrefs.GetInt("Controls", 2);
        print("Controls = " + controlsoptions);

        if (controlsoptions == 1)
        {
            tilt.GetComponent<Image>().color = Color.white;
            steering.GetComponent<Image>().color = Color.yellow;
            buttons.GetComponent<Image>().color = Color.white;

            // Each control mode shows a different subset of GameplayScript.GameButtons. Index 9 is
            // turned on only in tilt mode. Every line looks up GameplayScript again, so one must
            // exist in the scene.
            FindObjectOfType<GameplayScript>().GameButtons[0].SetActive(false);
            FindObjectOfType<GameplayScript>().GameButtons[1].SetActive(false);
            FindObjectOfType<GameplayScript>().GameButtons[2].SetActive(true);
            FindObjectOfType<GameplayScript>().GameButtons[9].SetActive(false);
        }
        if (controlsoptions == 2)
        {
            tilt.GetComponent<Image>().color = Color.white;
            steering.GetComponent<Image>().color = Color.white;
            buttons.GetComponent<Image>().color = Color.yellow;

            FindObjectOfType<GameplayScript>().GameButtons[0].SetActive(true);
            FindObjectOfType<GameplayScript>().GameButtons[1].SetActive(true);
            FindObjectOfType<GameplayScript>().GameButtons[2].SetActive(false);
            FindObjectOfType<GameplayScript>().GameButtons[9].SetActive(false);
        }
        if (controlsoptions == 3)
        {
            tilt.GetComponent<Image>().color = Color.yellow;
            steering.GetComponent<Image>().color = Color.white;
            buttons.GetComponent<Image>().color = Color.white;

            FindObjectOfType<GameplayScript>().GameButtons[0].SetActive(false);
            FindObjectOfType<GameplayScript>().GameButtons[1].SetActive(false);
            FindObjectOfType<GameplayScript>().GameButtons[2].SetActive(false);
            FindObjectOfType<GameplayScript>().GameButtons[4].SetActive(false);
            FindObjectOfType<GameplayScript>().GameButtons[9].SetActive(true);
        }
        // Static fields outlive scene loads, so the flag is reset here each time the menu starts.
        isGamePaused = false;
    }

    public void soundON_OFFClick()
    {
        playClick();
        // Reads the saved value rather than trusting the cached field. A stored 1 becomes 0, and 0
        // or any other value becomes 1.
        num = PlayerPrefs.GetInt("Sound", 1);
        if (num == 1)
        {
            Sounds.SetActive(false);
            soundOFF.GetComponent<Image>().color = new Color32(255, 255, 24, 255);
            soundON.GetComponent<Image>().color = new Color32(101, 101, 101, 255);

            PlayerPrefs.SetInt("Sound", 0);
        }
        else
        {
            Sounds.SetActive(true);
            PlayerPrefs.SetInt("Sound", 1);
            soundOFF.GetComponent<Image>().color = new Color32(101, 101, 101, 255);
            soundON.GetComponent<Image>().color = new Color32(255, 255, 24, 255);
        }
    }


    /// <summary>
    /// The three quality buttons pair a saved value with a QualitySettings index: low is 1 and 0,
    /// medium is 2 and 2, high is 3 and 5. The indices refer to the project's quality levels list.
    /// </summary>
    public void lowClick()
    {
        playClick();
        low.GetComponent<Image>().color = new Color32(255, 255, 24, 255);
        medium.GetComponent<Image>().color = new Color32(101, 101, 101, 255);
        high.GetComponent<Image>().color = new Color32(101, 101, 101, 255);
        PlayerPrefs.SetInt("GraphicsControls", 1);
        QualitySettings.SetQualityLevel(0);
    }
    public void middleClick()
    {
        playClick();
        low.GetComponent<Image>().color = new Color32(101, 101, 101, 255);
        medium.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        high.GetComponent<Image>().color = new Color32(101, 101, 101, 255);

        PlayerPrefs.SetInt("GraphicsControls", 2);
        QualitySettings.SetQualityLevel(2);
    }
    public void highClick()
    {
        playClick();
        low.GetComponent<Image>().color = new Color32(101, 101, 101, 255);
        medium.GetComponent<Image>().color = new Color32(101, 101, 101, 255);
        high.GetComponent<Image>().color = new Color32(255, 255, 255, 255);

        PlayerPrefs.SetInt("GraphicsControls", 3);
        QualitySettings.SetQualityLevel(5);
    }
    /// <summary>
    /// Matches Start's branch for saved value 2, but also turns on index 4. The key is written so
    /// the next Start restores this layout.
    /// </summary>
    public void ButtonsOptionClicked()
    {
        playClick();
        tilt.GetComponent<Image>().color = Color.white;
        steering.GetComponent<Image>().color = Color.white;
        buttons.GetComponent<Image>().color = Color.yellow;

        FindObjectOfType<GameplayScript>().GameButtons[0].SetActive(true);
        FindObjectOfType<GameplayScript>().GameButtons[1].SetActive(true);
        FindObjectOfType<GameplayScript>().GameButtons[4].SetActive(true);
        FindObjectOfType<GameplayScript>().GameButtons[2].SetActive(false);
        FindObjectOfType<GameplayScript>().GameButtons[9].SetActive(false);
        PlayerPrefs.SetInt("Controls", 2);
    }
    /// <summary>
    /// Saved as 1. It shows index 2 and index 4 and hides the two indices that the buttons layout
    /// uses.
    /// </summary>
    public void SteeringOptionClicked()
    {
        playClick();
        tilt.GetComponent<Image>().color = Color.white;
        steering.GetComponent<Image>().color = Color.yellow;
        buttons.GetComponent<Image>().color = Color.white;
        FindObjectOfType<GameplayScript>().GameButtons[0].SetActive(false);
        FindObjectOfType<GameplayScript>().GameButtons[1].SetActive(false);
        FindObjectOfType<GameplayScript>().GameButtons[4].SetActive(true);
        FindObjectOfType<GameplayScript>().GameButtons[2].SetActive(true);
        FindObjectOfType<GameplayScript>().GameButtons[9].SetActive(false);
        PlayerPrefs.SetInt("Controls", 1);
    }
    /// <summary>
    /// Saved as 3. It hides every listed index except 9, including index 4.
    /// </summary>
    public void tiltButtonClicked()
    {
        playClick();
        tilt.GetComponent<Image>().color = Color.yellow;
        steering.GetComponent<Image>().color = Color.white;
        buttons.GetComponent<Image>().color = Color.white;
        FindObjectOfType<GameplayScript>().GameButtons[0].SetActive(false);
        FindObjectOfType<GameplayScript>().GameButtons[1].SetActive(false);
        FindObjectOfType<GameplayScript>().GameButtons[2].SetActive(false);
        FindObjectOfType<GameplayScript>().GameButtons[4].SetActive(false);
        FindObjectOfType<GameplayScript>().GameButtons[9].SetActive(true);
        PlayerPrefs.SetInt("Controls", 3);
    }

    //show pause dialog
    public void ShowPauseDailog()
    {
        PauseDialog.SetActive(true);
        // A time scale of 0 stops physics and makes Time.deltaTime 0, so movement that is scaled
        // by deltaTime freezes while the dialog is open.
        Time.timeScale = 0;
    }


    //hide pause dialog
    public void HidePauseDialog()
    {
        PauseDialog.SetActive(false);
        // Restores normal speed. This is the counterpart to the 0 set when showing the dialog.
        Time.timeScale = 1;
    }

    public void PauseButtonClicked()
    {
        playClick();

        isGamePaused = true;
        ShowPauseDailog();
        Time.timeScale = 0;

        // Uses Unity Ads when Advertisement reports an ad is ready. Otherwise it calls
        // ShowInterstitial on the GoogleMobileAdsDemoScript in the scene, which must be present.
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        // if Unity ads didn't work show google ads 
        else
        {
            FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
        }

    }

    public void ResumeButtonClicked()
    {
        playClick();
        isGamePaused = false;
        HidePauseDialog();
    }

    public void RestartButtonClicked()
    {
        playClick();
        isGamePaused = false;
        // Time.timeScale is global and is kept across scene loads, so it is reset before
        // reloading. Without this the reloaded scene would start frozen.
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevel);
    }

    public void HomeButtonClicked()
    {
        playClick();

        isGamePaused = false;
        Time.timeScale = 1;
        // Loads the scene by name, so a scene called "MainMenu" must be in the build.
        Application.LoadLevel("MainMenu");
    }

    public void playClick()
    {
        // Plays only when the saved "Sound" value is 1. It needs an object named "Click" with an
        // AudioSource in the scene.
        if (PlayerPrefs.GetInt("Sound", 1) == 1)
        {
            print("Sound is wroking.");
            GameObject.Find("Click").GetComponent<AudioSource>().Play();
        }
    }
}
