/*
 * Sets the Animator bool "carReach" when an object named "Base" enters a trigger tagged
 * OuterCollider or InnerCollider, and clears it three seconds later.
 */
using UnityEngine;

public class doorAnimScript : MonoBehaviour {
    public Animator doorAnim;
    // Use this for initialization
    void Start () {
		
	}
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name =="Base"&&gameObject.tag.Equals("OuterCollider"))
        {
            doorAnim.SetBool("carReach", true);
            // Each entry schedules its own reset, so an earlier Invoke can clear the flag during a
            // later visit.
            Invoke("doorAnimations", 3f);
        }
        if (other.gameObject.name == "Base" && gameObject.tag.Equals("InnerCollider"))
        {
            doorAnim.SetBool("carReach", true);
            Invoke("doorAnimations", 3f);
        }
    }
    public void doorAnimations()
    {
        doorAnim.SetBool("carReach", false);
    }
}
