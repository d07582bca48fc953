using UnityEngine;

public class panMoveScript : MonoBehaviour {
    public int movespeed =5;

    Vector3 userDirection = Vector3.up;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Moves along local down at movespeed units per second.
        transform.Translate(-userDirection * movespeed * Time.deltaTime);
    }
}
