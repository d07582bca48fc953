/*
 * Handles the end-of-level dialog buttons. Gameplay stops time when it shows a result, so each
 * scene change here sets Time.timeScale back to 1 first. Next also moves "CurrentLevel" forward.
 */
using UnityEngine;

public class GameCompleteScript : MonoBehaviour
{
	
	void Start ()
	{
	
	}

	/// <summary>
	/// Saves the next level and reloads the gameplay scene, which builds that level. Past level 10
	/// it goes to the garage instead. For example, 10 becomes 11, "BusSelection" loads, and 11
	/// stays saved.
	/// </summary>
	public void NextButtonClicked ()
	{
		playClick ();
		Time.timeScale = 1f;
		int currentLev = PlayerPrefs.GetInt ("CurrentLevel", 1);
		currentLev += 1;
		print ("currentLevel = " + currentLev);
		PlayerPrefs.SetInt ("CurrentLevel", currentLev);
		if (currentLev <= 10) {
			Application.LoadLevel (Application.loadedLevel);
		} else {
			Application.LoadLevel ("BusSelection");
		}
	}

	public void HomeButtonClicked ()
	{
		playClick ();
		Time.timeScale = 1f;
		Application.LoadLevel ("MainMenu");
	}

	/// <summary>
	/// Reloads the same scene. "CurrentLevel" is unchanged, so the same level is built again.
	/// </summary>
	public void restartButtonClicked ()
	{
		Time.timeScale = 1f;
		Application.LoadLevel (Application.loadedLevel);
	}

	/// <summary>
	/// Opens an external store page in the browser.
	/// </summary>
	public void rateusbutton ()
	{
		Application.OpenURL ("https://itunes.apple.com/us/app/parking-obstacle-course-3d/id0000000000?ls=1&mt=8");
	}

	public void moreapps ()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Studio");
	}

	public void missionbuttonclicked ()
	{
		Time.timeScale = 1f;
		Application.LoadLevel ("LevelSelection");
	}

	public void garageButtonClicked ()
	{
		Time.timeScale = 1f;
		Application.LoadLevel ("BusSelection");
	}

	public void playClick ()
	{
		if (PlayerPrefs.GetInt ("Sound", 1) == 1) {
			print ("Sound is wroking.");
			GameObject.Find ("Click").GetComponent<AudioSource> ().Play ();
		}
	}
}
