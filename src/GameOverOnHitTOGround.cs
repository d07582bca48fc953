/*
 * Moves a SmoothFollow camera when the object enters tagged trigger zones, and ends the run when
 * it hits a hurdle. Trigger tags pick one of two mode flags, which FixedUpdate reads on each
 * physics step. A hurdle collision hides the buttons, and one second later GameOver reports the
 * failure.
 */
using UnityEngine;
using UnityStandardAssets.Utility;

public class GameOverOnHitTOGround : MonoBehaviour {
	bool gameComplete;
	public Rigidbody vehicle;
	bool onRemp;
	bool onNextRemp;
	bool  onMidRemp;

	public SmoothFollow cameraSmoothFollow;

	void Start () {
		onRemp = false;
		onNextRemp = false;
		onMidRemp = false;
	}
	
	void FixedUpdate () {
		

		if(onRemp == true)
		{
			// Distance grows at 4.5 per second until it just passes 5.16; with a 0.02 s step, each
			// call adds 0.09.
			if (cameraSmoothFollow.distance <= 5.16f) {
				cameraSmoothFollow.distance += 4.5f * Time.deltaTime;
			} 
			
		}
		if (onRemp == true)
		{
			if (cameraSmoothFollow.height <= 7.08f) {
				cameraSmoothFollow.height += 4.5f * Time.deltaTime;
			} 
			
		}

		if(onMidRemp == true)
		{
			if (cameraSmoothFollow.distance <= 8.97f) {
				cameraSmoothFollow.distance += 4.5f * Time.deltaTime;
			} 
			
		}
		if(onMidRemp == true)
		{
			if (cameraSmoothFollow.height >= -0.16f) {
				cameraSmoothFollow.height -= 4.5f * Time.deltaTime;
			} 
			
		}

	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.GetComponent<Collider> ().tag.Equals ("SlideCol")) {
			onRemp = true;
			onMidRemp = false;
			onNextRemp = false;
		}
		if (other.gameObject.GetComponent<Collider>().tag.Equals ("midCol")) {
			onRemp = false;
			onMidRemp = true;
			onNextRemp = false;
		}															
	}




	void OnCollisionEnter(Collision other)
	{
		


		if (other.gameObject.GetComponent<Collider>().tag.Equals("hurdle"))
		{
			FindObjectOfType<GameplayScript>().HideGameButtons();
			gameComplete = true;
		
			// Hits within the same second queue extra calls, but the first call clears the flag,
			// so the rest do nothing.
			Invoke("GameOver", 1);
		}
	}

	void GameOver()
	{
		if (gameComplete == true)
		{
		
			FindObjectOfType<GameplayScript>().GameFailforAdsCalling();
			gameComplete = false;
			GameplayScript.isGameComplete = true;

		}
	}
}
