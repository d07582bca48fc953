using UnityEngine;

public class RotationScript : MonoBehaviour
{

    public float rotationSpeed = 5;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Spins about local Y at rotationSpeed degrees per second, whatever the frame rate.
        transform.Rotate(0, Time.deltaTime * rotationSpeed, 0);
    }
}
