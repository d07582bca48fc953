/*
 * Runs the garage screen. The player steps through five buses (0 to 4), sees whether each one is
 * owned, buys locked buses with saved cash, earns cash from rewarded ads and starts play with the
 * chosen bus. All lasting state is in PlayerPrefs: "UsersCash", one "Bus<n>Status" key per bus (1
 * means owned, 0 means locked) and "SelectedBus". The arrow buttons save the index and call
 * BusStatus, which sets the widgets. Buying rereads "SelectedBus", opens a dialog, and then either
 * restores the locked widgets or takes the price. Bus 0 is treated as owned and has no price.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class BusSelectionScriptNew : MonoBehaviour
{
	
	public GameObject carSelection, levelSelection, BuyButton, Locked, demoCoin, selectBtn, ownedImage, busPrice;
	/// <summary>
	/// currentBus is the bus index shown, from 0 to 4. Several methods reassign it from the
	/// "SelectedBus" key.
	/// </summary>
	int currentBus, mode;
	/// <summary>
	/// Indexed by bus number minus one, because bus 0 is free. For example, bus 3 costs
	/// busPrices[2].
	/// </summary>
	public int[] busPrices;
	public Text cashText, BusPriceText;
	public GameObject BuyDialog, NotEnoughCashDialog, VideoButton;
	public GameObject unlockAll;

	void Awake ()
	{
		// GetInt returns 0 when the key has never been saved, so a new player sees 0.
		cashText.text = string.Empty + PlayerPrefs.GetInt ("UsersCash");
	}

	void Start ()
	{
		if (PlayerPrefs.GetInt ("InAppDone", 0) == 1) {
			UnLockEveryThing ();
		}


		// Graphics setting 1, 2 or 3 picks quality level 0, 2 or 5. Any other value leaves the
		// current quality level unchanged.
		int graphicsControls = PlayerPrefs.GetInt ("GraphicsControls", 1);
		if (graphicsControls == 1) {
			QualitySettings.SetQualityLevel (0, true);
		} else if (graphicsControls == 2) {
			QualitySettings.SetQualityLevel (2, true);
		} else if (graphicsControls == 3) {
			QualitySettings.SetQualityLevel (5, true);
		}

		currentBus = 0;
		Time.timeScale = 1f;
		PlayerPrefs.GetInt ("Bus0Status", 1);
		PlayerPrefs.GetInt ("Bus1Status", 0);
		PlayerPrefs.GetInt ("Bus2Status", 0);
		PlayerPrefs.GetInt ("Bus3Status", 0);
		PlayerPrefs.GetInt ("Bus4Status", 0);

		// Every purchase widget stays hidden until an arrow button calls BusStatus, so nothing is
		// shown for bus 0 at first.
		ownedImage.SetActive (false);
		selectBtn.SetActive (false);
		demoCoin.SetActive (false);
		unlockAll.SetActive (false);
		Locked.SetActive (false);
		BuyButton.SetActive (false);

		// This is checked once, when the scene starts, and is not rechecked later.
		if (Advertisement.IsReady ()) {
			VideoButton.SetActive (true);
		} else {
			VideoButton.SetActive (false);
		}
	}

	public void unlockAllButtonClicked ()
	{

	}

	/// <summary>
	/// Marks buses 1 to 4 as owned and switches the widgets to the owned layout, whatever bus is
	/// showing.
	/// </summary>
	public void UnLockEveryThing ()
	{
		PlayerPrefs.SetInt ("Bus1Status", 1);
		PlayerPrefs.SetInt ("Bus2Status", 1);
		PlayerPrefs.SetInt ("Bus3Status", 1);
		PlayerPrefs.SetInt ("Bus4Status", 1);
		print ("UnLockEveryThing");
		unlockAll.SetActive (false);
		ownedImage.SetActive (true);
		BuyButton.SetActive (false);
		Locked.SetActive (false);
		BusPriceText.enabled = false;
		demoCoin.SetActive (false);
		selectBtn.SetActive (true);
	}

	public void RightButtonDown ()
	{
		playClick ();
		// The index wraps within 0..4, e.g. 4 -> 0 going right and 0 -> 4 going left. BusStatus
		// gets the index itself, and it is saved as "SelectedBus", as doorScript does.
		currentBus += 1;
		if (currentBus > 4) {
			currentBus = 0;
		}
		BusStatus (currentBus);
		PlayerPrefs.SetInt ("SelectedBus", currentBus);
	}

	public void LeftButtonDown ()
	{
		playClick ();
		currentBus -= 1;
		if (currentBus < 0) {
			currentBus = 4;
		}
		BusStatus (currentBus);
		PlayerPrefs.SetInt ("SelectedBus", currentBus);
	}

	public void HideAllBuses ()
	{

	}


	/// <summary>
	/// Bus 0 skips the saved lookup and always gets the owned layout. For other buses, status 0
	/// shows the lock, buy button and price, and status 1 shows the owned image and select button.
	/// Any other stored value leaves the widgets as they were. For example, bus 2 with status 0
	/// shows busPrices[1].
	/// </summary>
	public void BusStatus (int busNumber)
	{
		currentBus = busNumber;
		if (busNumber != 0) {
			int status = PlayerPrefs.GetInt ("Bus" + busNumber + "Status");

			print ("Status = " + status);
			
			
			if (status == 0) {
				Locked.SetActive (true);
				BuyButton.SetActive (true);
				demoCoin.SetActive (true);
				unlockAll.SetActive (true);
				busPrice.SetActive (true);
				BusPriceText.text = string.Empty + busPrices [busNumber - 1];
				ownedImage.SetActive (false);
				selectBtn.SetActive (false);

			} else if (status == 1) {
				Locked.SetActive (false);
				BuyButton.SetActive (false);
				demoCoin.SetActive (false);
				unlockAll.SetActive (false);
				BusPriceText.text = string.Empty;
				ownedImage.SetActive (true);
				selectBtn.SetActive (true);
			}
		} else if (busNumber == 0) {

			Locked.SetActive (false);
			BuyButton.SetActive (false);
			demoCoin.SetActive (false);
			unlockAll.SetActive (false);
			BusPriceText.text = string.Empty;
			ownedImage.SetActive (true);
			selectBtn.SetActive (true);
		}
	}

	/// <summary>
	/// Acts on the bus saved in "SelectedBus", which the arrows write. Bus 0 does nothing here.
	/// Cash equal to the price is enough. Both branches hide the widgets so that only the dialog
	/// shows.
	/// </summary>
	public void BuyButtonClicked ()
	{
		playClick ();
		int bal = PlayerPrefs.GetInt ("UsersCash");
		currentBus = PlayerPrefs.GetInt ("SelectedBus");
		if (currentBus != 0) {
			print ("currentBus = " + currentBus);
			if (bal >= busPrices [currentBus - 1]) {
				BuyDialog.SetActive (true);
				HideLockedButtons ();

			} else {
				NotEnoughCashDialog.SetActive (true);
				HideLockedButtons ();
			}
		}
	}

	/// <summary>
	/// Hides every widget, the owned image and select button included. ShowLockedButtons brings
	/// back only four of them, so the select button stays hidden after a dialog closes.
	/// </summary>
	public void HideLockedButtons ()
	{
		BuyButton.SetActive (false);
		Locked.SetActive (false);
		unlockAll.SetActive (false);
		busPrice.SetActive (false);
		demoCoin.SetActive (false);
		selectBtn.SetActive (false);
		ownedImage.SetActive (false);
	}

	void ShowLockedButtons ()
	{
		BuyButton.SetActive (true);
		Locked.SetActive (true);
		unlockAll.SetActive (true);
		busPrice.SetActive (true);
	}

	/// <summary>
	/// Closes the dialog and returns to the locked layout, so the player can try again.
	/// </summary>
	public void OkButtonNotEnoughCash ()
	{
		playClick ();
		NotEnoughCashDialog.SetActive (false);
		ShowLockedButtons ();
	}

	public void NoButtonClickedBuyDialog ()
	{
		playClick ();
		BuyDialog.SetActive (false);
		ShowLockedButtons ();
	}

	/// <summary>
	/// currentBus already holds "SelectedBus" from BuyButtonClicked, so the status key and the
	/// price refer to the same bus. For example, 3000 cash minus a 2000 price saves 1000. Only the
	/// select button is shown again, because BuyButtonClicked hid the other widgets.
	/// </summary>
	public void YesButtonClickedBuyDialog ()
	{
		playClick ();
		BuyDialog.SetActive (false);
		PlayerPrefs.SetInt ("Bus" + currentBus + "Status", 1);
		print ("currentBus in yes ButtonCicked Buy = " + currentBus);
		currentBus = PlayerPrefs.GetInt ("SelectedBus");
		print ("currentBus in yes ButtonCicked Buy SelectBus= " + currentBus);

		int bal = PlayerPrefs.GetInt ("UsersCash");
		bal -= busPrices [currentBus - 1];
		PlayerPrefs.SetInt ("UsersCash", bal);
		cashText.text = string.Empty + bal;
		BusPriceText.text = string.Empty;
		demoCoin.SetActive (false);
		selectBtn.SetActive (true);
	}

	/// <summary>
	/// An owned bus, or bus 0, is saved and the "Level0" scene loads behind the "Loading" image. A
	/// locked bus goes into the purchase flow instead.
	/// </summary>
	public void SelectButtonClicked ()
	{
		playClick ();
		int status = PlayerPrefs.GetInt ("Bus" + currentBus + "Status");
		print ("status next Button = " + status);
		print ("currentBus next Button =" + currentBus);
		if (status == 1 || currentBus == 0) {
			PlayerPrefs.SetInt ("SelectedBus", currentBus);
			GameObject.Find ("Loading").GetComponent<Image> ().enabled = true;
			Application.LoadLevel ("Level0");
		} else {

			BuyButtonClicked ();
		}


	}

	public void VideoButtonClicked ()
	{
		playClick ();
		// The ad plays only if the "rewardedVideo" placement is ready. The result is sent to
		// HandleShowResult.
		if (Advertisement.IsReady ("rewardedVideo")) {

			var options = new ShowOptions { resultCallback = HandleShowResult };

			Advertisement.Show ("rewardedVideo", options);
		}
	}

	/// <summary>
	/// Only a finished ad pays, adding 500. For example, 1200 becomes 1700. A skipped or failed ad
	/// pays nothing.
	/// </summary>
	private void HandleShowResult (ShowResult result)
	{
		switch (result) {
		case ShowResult.Finished:
			Debug.Log ("The ad was successfully shown.");
			int bal = PlayerPrefs.GetInt ("UsersCash");
			bal += 500;
			PlayerPrefs.SetInt ("UsersCash", bal);
			cashText.text = bal + string.Empty;
			break;
		case ShowResult.Skipped:
			Debug.Log ("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError ("The ad failed to be shown.");
			break;
		}
	}


	/// <summary>
	/// The "Sound" key defaults to 1, so the click plays unless it has been set to another value.
	/// </summary>
	public void playClick ()
	{
		if (PlayerPrefs.GetInt ("Sound", 1) == 1) {
			GameObject.Find ("Click").GetComponent<AudioSource> ().Play ();
		}
	}
}
