/*
 * Opens the door animator two seconds after Start by setting "open" and clearing "cose".
 */
using UnityEngine;

public class paneScript : MonoBehaviour {

    /// <summary>
    /// Static, so doorCoseFunc drives whichever instance's Start ran last.
    /// </summary>
    static Animator door;

	// Use this for initialization
	void Start () {
        door = GetComponent<Animator>();
        Invoke("doorOpenFunc", 2);
	}
    public static void doorCoseFunc()
    {
        door.SetBool("open", false);
        door.SetBool("cose", true);
    }
    public void doorOpenFunc()
    {
        GetComponent<Animator>().SetBool("cose", false);
        GetComponent<Animator>().SetBool("open", true);
    }
}
