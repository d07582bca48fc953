/*
 * Turns this object each LateUpdate to face target, either eased with a Slerp or snapped with
 * LookAt. Once GameplayScript.isGameComplete is set, the object deactivates itself.
 */
using UnityEngine;

public class SmootthhLook : MonoBehaviour
{
    public Transform target;
    public float damping = 6;
    public bool smooth = true;


    void LateUpdate()
    {
        if (target)
        {
            if (smooth)
            {
                // Look at and dampen the rotation
                Quaternion rotation = Quaternion.LookRotation(target.position - transform.position);
                // Each frame covers a fraction deltaTime*damping of the remaining angle. For
                // example, at 60 fps with damping 6 that is about 0.1, or 10% per frame.
                transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
            }
            else
            {
                // Just lookat
                transform.LookAt(target);
            }
        }
        if (GameplayScript.isGameComplete)
        {
            gameObject.SetActive(false);
        }
    }

    // Use this for initialization
    void Start()
    {
        // Freezing rotation stops physics from turning the body against this script's rotation.
        if (GetComponent<Rigidbody>())
            GetComponent<Rigidbody>().freezeRotation = true;
    }
}
