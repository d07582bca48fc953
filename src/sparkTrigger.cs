/*
 * Starts hidden; the spark-and-smoke object shows while a "Remp"-tagged collider stays in the
 * trigger and hides when it leaves.
 */
using UnityEngine;

public class sparkTrigger : MonoBehaviour
{
    public GameObject sparkAndSmoke;
    void Start()
    {

        sparkAndSmoke.SetActive(false);
    }
    /// <summary>
    /// Runs on every physics step during contact, so it reactivates the effect continuously.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.GetComponent<Collider>().tag.Equals("Remp"))
        {
            sparkAndSmoke.SetActive(true);
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.GetComponent<Collider>().tag.Equals("Remp"))
        {
            sparkAndSmoke.SetActive(false);
        }
    }
}
