/*
 * Runs a settings panel that marks the current choice by tinting buttons rather than swapping
 * sprites. Start reads the "Sound", "GraphicsControls" and "Controls" preferences and colours the
 * matching buttons. Each click handler plays a click, writes its preference, re-tints its button
 * group and, for graphics, applies a quality level. Unselected buttons are grey (101,101,101);
 * selected ones are white or yellow. The OK handler hides the panel and shows the main menu
 * buttons.
 */
using UnityEngine;
using UnityEngine.UI;
public class SettingScriptNew : MonoBehaviour {


    public GameObject steering;
    public GameObject btnOptions;
    public GameObject tilt;
    public GameObject settingPanel;
    public GameObject soundON;
    public GameObject soundOFF;
    public GameObject low;
    public GameObject medium;
    public GameObject high;

    /// <summary>
    /// The active state of "sounds" follows the "Sound" preference: it is active only when that
    /// value is 1.
    /// </summary>
    public GameObject sounds;



    void Start()
    {


        // Forces normal time speed on entry, whatever Time.timeScale was before.
        Time.timeScale = 1f;
        print("Setting Dialog");
        // Defaults to 1, meaning on; any other stored value is treated as off.
        int SoundNum = PlayerPrefs.GetInt("Sound", 1);
        print("Sound Num = " + SoundNum);
        if (SoundNum == 1)
        {
            soundON.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            soundOFF.GetComponent<Image>().color = new Color32(101, 101, 101, 255);
            print("Sound ON");
            sounds.SetActive(true);
        }
        else
        {
            soundON.GetComponent<Image>().color = new Color32(101, 101, 101, 255);
            soundOFF.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            print("Sound OFF");
            sounds.SetActive(false);
        }
        // This is the same key SettingButtonHandler uses. Values outside 1 to 3 leave all three
        // tints unchanged. Low is highlighted yellow (255,255,24), while medium and high are
        // highlighted white.
        int QualityControl = PlayerPrefs.GetInt("GraphicsControls", 1);
        if (QualityControl == 1)
        {
            low.GetComponent<Image>().color = new Color32(255, 255, 24, 255);
            medium.GetComponent<Image>().color = new Color32(101, 101, 101, 255);
            high.GetComponent<Image>().color = new Color32(101, 101, 101, 255);
        }


        if (QualityControl == 2)
        {
            low.GetComponent<Image>().color = new Color32(101, 101, 101, 255);
            medium.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            high.GetComponent<Image>().color = new Color32(101, 101, 101, 255);
        }
        if (QualityControl == 3)
        {
            low.GetComponent<Image>().color = new Color32(101, 101, 101, 255);
            medium.GetComponent<Image>().color = new Color32(101, 101, 101, 255);
            high.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        }
        // Defaults to 2, the button scheme; 1 is steering and 3 is tilt, matching the values the
        // click handlers store.
        int controls = PlayerPrefs.GetInt("Controls", 2);
        print("controlsType in SettingPanel = " + controls);
        if (controls == 1)
        {
            tilt.GetComponent<Image>().color = Color.white;
            steering.GetComponent<Image>().color = Color.yellow;
            btnOptions.GetComponent<Image>().color = Color.white;
        }
        if (controls == 2)
        {
            tilt.GetComponent<Image>().color = Color.white;
            steering.GetComponent<Image>().color = Color.white;
            btnOptions.GetComponent<Image>().color = Color.yellow;
        }
        if (controls == 3)
        {
            tilt.GetComponent<Image>().color = Color.yellow;
            steering.GetComponent<Image>().color = Color.white;
            btnOptions.GetComponent<Image>().color = Color.white;
        }

    }
    void Update()
    {
        // In Unity, Escape also receives the Android back key, so either one quits while this
        // object is active.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }
    /// <summary>
    /// Reads the preference on each click rather than caching it. playClick runs before the toggle,
    /// so switching sound off still clicks, but switching it on is silent.
    /// </summary>
    public void soundON_OFFClick()
    {
        playClick();
        if (PlayerPrefs.GetInt("Sound", 1) == 1)
        {
            sounds.SetActive(false);
            soundON.GetComponent<Image>().color = new Color32(101, 101, 101, 255);
            soundOFF.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            PlayerPrefs.SetInt("Sound", 0);
            print("Sound OFF");
        }
        else
        {
            soundON.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            soundOFF.GetComponent<Image>().color = new Color32(101, 101, 101, 255);
            sounds.SetActive(true);
            PlayerPrefs.SetInt("Sound", 1);
            print("Sound ON");
        }

    }
    /// <summary>
    /// The three quality handlers store 1, 2 or 3 and apply quality index 0, 2 or 5, the same pairs
    /// SettingButtonHandler uses.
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
    /// The control-scheme handlers store 2, 3 or 1 in "Controls" and tint only the chosen option
    /// yellow.
    /// </summary>
    public void btnOptionClick()
    {
        playClick();
        PlayerPrefs.SetInt("Controls", 2);
        tilt.GetComponent<Image>().color = Color.white;
        steering.GetComponent<Image>().color = Color.white;
        btnOptions.GetComponent<Image>().color = Color.yellow;
        print("btnOptions is Activated");
    }
    public void tiltbOptionClick()
    {
        playClick();
        PlayerPrefs.SetInt("Controls", 3);
        tilt.GetComponent<Image>().color = Color.yellow;
        steering.GetComponent<Image>().color = Color.white;
        btnOptions.GetComponent<Image>().color = Color.white;
        print("tiltOptions is Activated");
    }
    public void steeringOptionClick()
    {
        playClick();
        PlayerPrefs.SetInt("Controls", 1);
        tilt.GetComponent<Image>().color = Color.white;
        steering.GetComponent<Image>().color = Color.yellow;
        btnOptions.GetComponent<Image>().color = Color.white;
        print("steeringOptions is Activated");
    }
    /// <summary>
    /// FindObjectOfType skips inactive objects, so a MainMenuScriptHandler must be active in the
    /// scene or this line throws.
    /// </summary>
    public void okBtnCick()
    {
        playClick();
        settingPanel.SetActive(false);
        FindObjectOfType<MainMenuScriptHandler>().MainMenuButtons.SetActive(true);
    }
    /// <summary>
    /// Looks up the object named "Click" on every call; that object must be active and carry an
    /// AudioSource.
    /// </summary>
    public void playClick()
    {
        if (PlayerPrefs.GetInt("Sound", 1) == 1)
        {
            print("Sound is wroking.");
            GameObject.Find("Click").GetComponent<AudioSource>().Play();
        }
    }
}
