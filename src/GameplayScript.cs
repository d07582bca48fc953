/*
 * Runs one level. Awake builds the city and the prefab for the saved level. Update counts down
 * LevelTime while the game is not paused and, when it reaches zero, starts the fail sequence. Fail
 * and complete run the same timed chain: the result image, a please-wait image at 2 s, AdsCalling
 * at 3 s, then the dialog at 4 s, which hides the controls and stops time. ShowGameComplete also
 * pays the reward and unlocks the next level.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameplayScript : MonoBehaviour
{
	public GameObject[] GameButtons;

	/// <summary>
	/// These flags are static, so they outlive a scene reload. Start resets isGameStarted and
	/// isGameComplete each time a level loads.
	/// </summary>
	public static bool isGameStarted, isResetButtonActive, isGameComplete;
	public Text TimeTextCar;
	public float LevelTime;
	public Text levelNo;

	float currentTime;

	public GameObject GameCompleteDialog, GameFailDialog;

	public Text RewardText;

	GameObject lightmain;
	public static int counter;
	public GameObject sounds;

	int mode;
	public Image completed, failed, plzWait;

	void Awake ()
	{
		
		// To check current level
		int currentLevel = PlayerPrefs.GetInt ("CurrentLevel", 1);
		print ("currentLevels in gameplay= " + currentLevel);
		levelNo.text = "Level " + currentLevel;

		// To spawn city with current level 
		Instantiate (Resources.Load ("constructionCity", typeof(GameObject)));
		// The prefab name is built from the level number. For example, level 3 loads "Level3".
		Instantiate (Resources.Load ("Level" + currentLevel));
	


	
	

		isResetButtonActive = true;
	}

	void Start ()
	{
		isGameComplete = false;
		isGameStarted = true;
		// The countdown restarts from the LevelTime set in the Inspector.
		currentTime = LevelTime;
		int num = PlayerPrefs.GetInt ("Sound", 1);
		print ("Num = " + num);
		if (num == 1) {
			print ("Sound ON");
			sounds.SetActive (true);
		} else {
			print ("Sound OFF");
			sounds.SetActive (false);
		}

		int graphicsControls = PlayerPrefs.GetInt ("GraphicsControls", 1);
		if (graphicsControls == 1) {
			QualitySettings.SetQualityLevel (0, true);
		} else if (graphicsControls == 2) {
			QualitySettings.SetQualityLevel (2, true);
		} else if (graphicsControls == 3) {
			QualitySettings.SetQualityLevel (5, true);
		}
	}

	public void BoostBtn (bool nitro)
	{
		VehicleNitro.boost = nitro;
		if (PlayerPrefs.GetInt ("Sound", 1) == 1) {
			if (nitro) {
				GameObject.Find ("Turbo").GetComponent<AudioSource> ().Play ();
			} else {
				GameObject.Find ("Turbo").GetComponent<AudioSource> ().Stop ();
			}
		}
	}

	public void HideGameButtons ()
	{
		foreach (GameObject obj in GameButtons) {
			obj.SetActive (false);
		}
	}

	public void ShowGameButtons ()
	{
		foreach (GameObject obj in GameButtons) {
			obj.SetActive (true);
		}

		// "Controls" defaults to 2. Each mode hides a different set of buttons by index, and
		// indices go up to 9, so GameButtons needs at least ten entries.
		int controls = PlayerPrefs.GetInt ("Controls", 2);

		if (controls == 1) {
			GameButtons [0].SetActive (false);
			GameButtons [1].SetActive (false);
			GameButtons [9].SetActive (false);
		} else if (controls == 2) {
			GameButtons [2].SetActive (false);
			GameButtons [9].SetActive (false);
		} else if (controls == 3) {
			GameButtons [0].SetActive (false);
			GameButtons [1].SetActive (false);
			GameButtons [2].SetActive (false);
			GameButtons [4].SetActive (false);
		}

	}

	void Update ()
	{
		// After time runs out, the second branch fires once, because it sets isGameComplete. While
		// the game is paused, neither branch runs.
		if (isGameStarted && currentTime > 0 && !PauseMenuScript.isGamePaused) {
			currentTime -= Time.deltaTime;
			TimeTextCar.text = ToMinuteSeconds (currentTime);
		} else if (isGameStarted && !isGameComplete && currentTime <= 0 && !PauseMenuScript.isGamePaused) {
			GameFailforAdsCalling ();
			isGameComplete = true;
		}

	}

	public void GameFailforAdsCalling ()
	{
		failed.enabled = true;
		// The Invoke delays use scaled time, so they depend on Time.timeScale still being 1.
		Invoke ("PleaseWaitImage", 2);
		Invoke ("AdsCalling", 3);
		Invoke ("ShowGameOver", 4);
	}

	public void GameCompleteforAdsCalling ()
	{
		completed.enabled = true;
		Invoke ("PleaseWaitImage", 2);
		Invoke ("AdsCalling", 3);
		Invoke ("ShowGameComplete", 4);
	}

	void AdsCalling ()
	{
		
	
	}

	/// <summary>
	/// Hides whichever result image is showing before the wait image appears.
	/// </summary>
	public void PleaseWaitImage ()
	{
		if (failed.enabled) {
			failed.enabled = false;
		}
		if (completed.enabled) {
			completed.enabled = false;
		}
		plzWait.enabled = true;
	}

	public void ShowGameOver ()
	{
		
		plzWait.enabled = false;
		isGameComplete = true;
		HideGameButtons ();
		GameFailDialog.SetActive (true);
		// Time stays frozen until a dialog button sets Time.timeScale back to 1.
		Time.timeScale = 0;
	}

	public void ShowGameComplete ()
	{
		
		plzWait.enabled = false;
		// The reward is 500 times the level. For example, level 4 pays 2000. "totalLevels" goes up
		// only when the level just finished is the highest one unlocked. For example, 4 becomes 5,
		// but replaying level 2 leaves it unchanged.
		int totalL = PlayerPrefs.GetInt ("totalLevels", 1);
		int currentLev = PlayerPrefs.GetInt ("CurrentLevel", 1);
		int bal = PlayerPrefs.GetInt ("UsersCash");
		bal += 500 * currentLev;
		RewardText.text = (500 * currentLev) + string.Empty;

		PlayerPrefs.SetInt ("UsersCash", bal);

		if (currentLev == totalL) {
			totalL++;
			PlayerPrefs.SetInt ("totalLevels", totalL);
		}

		isGameComplete = true;
		HideGameButtons ();
		GameCompleteDialog.SetActive (true);
		Time.timeScale = 0;
	}

	/// <summary>
	/// Cuts the time down to whole seconds and pads single-digit seconds. For example, 75.9 gives
	/// "1 : 15" and 65 gives "1 : 05".
	/// </summary>
	string ToMinuteSeconds (float time)
	{
		int minutes = (int)time / 60;
		int seconds = (int)time % 60;
		if (seconds < 10) {
			return minutes + " : 0" + seconds;
		} else {
			return minutes + " : " + seconds;
		}
	}

	public void playClick ()
	{
		if (PlayerPrefs.GetInt ("Sound", 1) == 1) {
			print ("Sound is wroking.");
			GameObject.Find ("Click").GetComponent<AudioSource> ().Play ();
		}
	}
}
