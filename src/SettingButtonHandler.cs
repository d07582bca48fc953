/*
 * Runs a settings menu with three options: speed units, graphics level and music. Each option is
 * stored both in PlayerPrefs and in an integer field. Awake looks up scene objects by name. Start
 * hides the menu and Back button, shows the saved cash, and restores the graphics sprite and music
 * volume from PlayerPrefs. Each left/right handler writes the next value to PlayerPrefs, swaps the
 * sprite and then steps its field with wraparound. The show and hide methods swap which of the
 * menu, setting button and Back button are visible.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class SettingButtonHandler : MonoBehaviour {

    private int settingControl;
    /// <summary>
    /// MatricsControl holds 1 or 2, GraphicsControl 1 to 3 and MusicControl 1 or 2; each must stay
    /// in step with its PlayerPrefs key, because the handlers branch on the field, not on the
    /// stored value.
    /// </summary>
    private int MatricsControl;
    private int GraphicsControl;
    private int MusicControl;

    private Image SteeringMode;
    public Image Matrics;
    public Image Graphics;
    Image Music;
   
    AudioSource audio;

    GameObject Sound;

    public GameObject SettingMenu;
    GameObject Back;
    GameObject settingButton;

    Text cashText;
    /// <summary>
    /// GameObject.Find returns only active objects, so "setting", "Totalcash", "Back" and "On" must
    /// be active here; Back is found before Start deactivates it, and the reference stays usable
    /// afterwards.
    /// </summary>
    private void Awake()
    {

        settingButton = GameObject.Find("setting");
        cashText = GameObject.Find("Totalcash").GetComponent<Text>();
        Back = GameObject.Find("Back");

        Music = GameObject.Find("On").GetComponent<Image>();

    }
    private void Start()
    {
        Back.SetActive(false);
        SettingMenu.SetActive(false);

        // GetInt yields 0 when "UsersCash" was never saved, so a new player sees 0.
        cashText.text = " " + PlayerPrefs.GetInt("UsersCash");
       
        // "MMSound" must exist and carry an AudioSource, because the music branches below set its
        // volume.
        Sound = GameObject.Find("MMSound");
        audio = Sound.GetComponent<AudioSource>();

        settingControl = 1;
        // Missing keys default to 1: the handlers treat 1 as mph and 2 as kmh, graphics 1 as low,
        // and music 1 as on.
        MatricsControl = PlayerPrefs.GetInt("MatricsControl", 1);
        // The key "GraphicsControls" is the same one SettingScriptNew reads and writes, so both
        // menus share the graphics choice.
        GraphicsControl = PlayerPrefs.GetInt("GraphicsControls", 1);

        // A stored value outside 1 to 3 leaves the sprite as it is in the scene.
        if (GraphicsControl == 1)
        {
            Graphics.sprite = Resources.Load<Sprite>("low");
        }
        else if (GraphicsControl == 2)
        {
            Graphics.sprite = Resources.Load<Sprite>("medium");
        }
        else if (GraphicsControl == 3)
        {
            Graphics.sprite = Resources.Load<Sprite>("high");
        }



        MusicControl = PlayerPrefs.GetInt("MusicControl", 1);

        // Any value other than 1 or 2 leaves both the volume and the sprite unchanged.
        if (MusicControl == 1)
        {
            audio.volume = 1f;
            Music.sprite = Resources.Load<Sprite>("On");
        }
        else if (MusicControl == 2)
        {
            audio.volume = 0f;
            Music.sprite = Resources.Load<Sprite>("off");
        }

    }

    /// <summary>
    /// With only two states this acts as a toggle: 1 stores 2 and shows "kmh", while 2 stores 1 and
    /// shows "mph".
    /// </summary>
    public void LeftButtonMatrics()
    {
        if (MatricsControl == 1)
        {
            PlayerPrefs.SetInt("MatricsControl", 2);
            Matrics.sprite = Resources.Load<Sprite>("kmh");
        }
        else if (MatricsControl == 2)
        {
            PlayerPrefs.SetInt("MatricsControl", 1);
            Matrics.sprite = Resources.Load<Sprite>("mph");
        }
        // Trace: a field of 2 takes the else branch and becomes 1, and a field of 1 becomes 2,
        // matching the value just stored.
        if (MatricsControl == 1)
        {
            MatricsControl = 2;
        }
        else
        {
            MatricsControl--;
        }


    }

    /// <summary>
    /// Gives the same result as LeftButtonMatrics, because stepping forward or back through two
    /// states lands on the same value.
    /// </summary>
    public void RightButtonMatrics()
    {
        if (MatricsControl == 1)
        {
            PlayerPrefs.SetInt("MatricsControl", 2);
            Matrics.sprite = Resources.Load<Sprite>("kmh");
        }
        else if (MatricsControl == 2)
        {
            PlayerPrefs.SetInt("MatricsControl", 1);
            Matrics.sprite = Resources.Load<Sprite>("mph");
        }
        if (MatricsControl == 2)
        {
            MatricsControl = 1;
        }
        else
        {
            MatricsControl++;
        }
    }

    /// <summary>
    /// Steps down with wraparound (1→3, 2→1, 3→2); each branch stores the new level, swaps the
    /// sprite and applies quality index 0, 2 or 5 for low, medium or high.
    /// </summary>
    public void LeftButtonGraphics()
    {
        if (GraphicsControl == 1)
        {
            PlayerPrefs.SetInt("GraphicsControls", 3);
            Graphics.sprite = Resources.Load<Sprite>("high");
            QualitySettings.SetQualityLevel(5);
        }
        else if (GraphicsControl == 2)
        {
            PlayerPrefs.SetInt("GraphicsControls", 1);
            Graphics.sprite = Resources.Load<Sprite>("low");
            QualitySettings.SetQualityLevel(0);
        }
        else if (GraphicsControl == 3)
        {
            PlayerPrefs.SetInt("GraphicsControls", 2);
            Graphics.sprite = Resources.Load<Sprite>("medium");
            QualitySettings.SetQualityLevel(2);
        }
        // The field changes only after the branch above has read it; changing it earlier would
        // make that branch pick the wrong target. Trace: 1 becomes 3, and 3 becomes 2.
        if (GraphicsControl == 1)
        {
            GraphicsControl = 3;
        }
        else
        {
            GraphicsControl--;
        }
    }

    /// <summary>
    /// Steps up with wraparound (1→2, 2→3, 3→1), using the same sprite and quality pairs as
    /// LeftButtonGraphics.
    /// </summary>
    public void RightButtonGraphics()
    {
        if (GraphicsControl == 1)
        {
            PlayerPrefs.SetInt("GraphicsControls", 2);
            Graphics.sprite = Resources.Load<Sprite>("medium");
            QualitySettings.SetQualityLevel(2);
        }
        else if (GraphicsControl == 2)
        {
            PlayerPrefs.SetInt("GraphicsControls", 3);
            Graphics.sprite = Resources.Load<Sprite>("high");
            QualitySettings.SetQualityLevel(5);
        }
        else if (GraphicsControl == 3)
        {
            PlayerPrefs.SetInt("GraphicsControls", 1);
            Graphics.sprite = Resources.Load<Sprite>("low");
            QualitySettings.SetQualityLevel(0);
        }
        if (GraphicsControl == 3)
        {
            GraphicsControl = 1;
        }
        else
        {
            GraphicsControl++;
        }

    }

    /// <summary>
    /// Toggles music: state 1 sets the MMSound source to volume 0 and shows "off", while state 2
    /// restores volume 1 and shows "On".
    /// </summary>
    public void LeftButtonMusic()
    {
        if (MusicControl == 1)
        {
            audio.volume = 0f;
            PlayerPrefs.SetInt("MusicControl", 2);
            Music.sprite = Resources.Load<Sprite>("off");
        }
        else if (MusicControl == 2)
        {
            audio.volume = 1f;
            PlayerPrefs.SetInt("MusicControl", 1);
            Music.sprite = Resources.Load<Sprite>("On");
        }
        if (MusicControl == 1)
        {
            MusicControl = 2;
        }
        else
        {
            MusicControl--;
        }
    }

    public void RightButtonMusic()
    {
        if (MusicControl == 1)
        {
            audio.volume = 0f;
            PlayerPrefs.SetInt("MusicControl", 2);
            Music.sprite = Resources.Load<Sprite>("off");
        }
        else if (MusicControl == 2)
        {
            audio.volume = 1f;
            PlayerPrefs.SetInt("MusicControl", 1);
            Music.sprite = Resources.Load<Sprite>("On");
        }
        if (MusicControl == 2)
        {
            MusicControl = 1;
        }
        else
        {
            MusicControl++;
        }
    }
   
    public void SettingButtonClicked()
    {
        ShowSettingDialogue();
    }
    /// <summary>
    /// HideSettingDialogue reverses these three visibility changes exactly.
    /// </summary>
    public void ShowSettingDialogue()
    {

        SettingMenu.SetActive(true);
        settingButton.SetActive(false);
        Back.SetActive(true);
        
    }

    public void BackButton()
    {
        HideSettingDialogue();
    }

    public void HideSettingDialogue()
    {

        SettingMenu.SetActive(false);
        settingButton.SetActive(true);
        Back.SetActive(false);
    }
}
