/*
 * Handles a parking target trigger. When a Player-tagged collider enters, the bay particles change
 * colour, and half a second later the selected bus's X position is frozen. The next Update flags
 * the game complete in GameplayScript, hides its buttons and schedules GameComplete five seconds
 * later. GameComplete makes the ad call and starts spinning the "CoM" object every frame.
 */
using EVP;
using UnityEngine;

public class ParkingPositionScript : MonoBehaviour {

    public ParticleSystem[] particlecColor;
	bool isInParkingPosition;
	bool isReadyTostartParking;
	bool gameComplete;
	bool isPassengerIsInTheBus;
	public GameObject player;

	Transform com;

	int myCar;
	
	void Start () {
		isInParkingPosition = false;
		isReadyTostartParking = false;
		gameComplete = false;
		isPassengerIsInTheBus = false;
		int selectedCar = PlayerPrefs.GetInt("SelectedBus");
		// This replaces any player set in the inspector with the vehicle at the saved
		// "SelectedBus" index, which is 0 when unset.
		player = FindObjectOfType<VehicleManager>().vehicles[selectedCar].gameObject;
		print("Current Vehice in parkingposition = "+player);
	}
	
	
	void Update () {
		// isReadyTostartParking makes ActivateParking run once, even though isInParkingPosition
		// stays true.
		if(isInParkingPosition && !isReadyTostartParking)
		{
			ActivateParking();
		}
		if(gameComplete)
		{
			// The object is found by name every frame and turns 30 degrees per second about Y.
			GameObject.Find("CoM").transform.Rotate( 0, Time.deltaTime * 30, 0 );
		}
	}

    void ActivateParking()
    {
        isReadyTostartParking = true;
        GameplayScript.isGameComplete = true;
        FindObjectOfType<GameplayScript>().HideGameButtons();
        Invoke("GameComplete", 5);
    }

    void GameComplete()
    {
       
        FindObjectOfType<GameplayScript>().GameCompleteforAdsCalling();
        gameComplete = true;
      
    }

    private void OnTriggerEnter(Collider other)
    {
        // gameComplete is set only after the five-second delay, so a re-entry before then repeats
        // the freeze and colour change.
        if (other.GetComponentInChildren<Collider>().tag.Equals("Player") && !gameComplete)
        {
            isInParkingPosition = true;
            print("Its working");
            Invoke("freezPlayer", .5f);
            colorChange();
        }
    }
    void freezPlayer()
    {
        // Assigning the constraints replaces all existing ones with just the X position freeze.
        player.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX;
    }
    void colorChange()
    {
        for (int i = 0; i < particlecColor.Length; i++)
        {
            // The new start colour is applied to every particle system in the array.
            particlecColor[i].GetComponent<ParticleSystem>().startColor = new Color(0, 255, 255, 255);
        }
    }
}
