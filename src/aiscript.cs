/*
 * When this object touches a "cube"-tagged point, it deactivates and detaches that point. It then
 * activates the first remaining child of "points" and makes it the SmootthhLook target.
 */
using UnityEngine;

public class aiscript : MonoBehaviour {


    GameObject points;
	// Use this for initialization
	void Start () {
        points = GameObject.Find("points");

    }
	
	// Update is called once per frame
	void Update () {
        
    }

    private void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.tag.Equals("cube"))
        {
            

            other.gameObject.SetActive(false);
            // Detaching removes the reached point from "points", so GetChild(0) then returns the
            // next one in order.
            other.gameObject.transform.parent = null;
            enableNextPoint();
        }
    }

    void enableNextPoint()
    {
        if (points.transform.childCount != 0)
        {
            FindObjectOfType<SmootthhLook>().target = points.transform.GetChild(0);
            points.transform.GetChild(0).gameObject.SetActive(true);
        }
    }
}
