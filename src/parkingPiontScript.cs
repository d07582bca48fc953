/*
 * Deactivates this point and increments GameplayScript.counter when the first collider found under
 * the entering object is tagged "Player".
 */
using UnityEngine;

public class parkingPiontScript : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.GetComponentInChildren<Collider>().tag.Equals("Player"))
        {
            gameObject.SetActive(false);
            GameplayScript.counter++;
        }
    }
}
