/*
 * When a "thirdPerson"-tagged object enters, reports bus num to BusSelectionScriptNew and saves it
 * as "SelectedBus"; leaving hides the locked buttons.
 */
using UnityEngine;

public class doorScript : MonoBehaviour {

    public int num;



    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("thirdPerson"))
        {
            FindObjectOfType<BusSelectionScriptNew>().BusStatus(num);
            PlayerPrefs.SetInt("SelectedBus", num);
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("thirdPerson"))
        {
            FindObjectOfType<BusSelectionScriptNew>().HideLockedButtons();

        }
    }
}
