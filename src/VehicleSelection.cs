using UnityEngine;

public class VehicleSelection : MonoBehaviour
{
    public Transform currentMount;
    public float speedFactor = 0.1F;
    int count;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

        // At 0.1, each frame closes 10% of the gap, and ten frames close about 65%.
        transform.position = Vector3.Lerp(transform.position, currentMount.position, speedFactor);
        transform.rotation = Quaternion.Slerp(transform.rotation, currentMount.rotation, speedFactor);

    }
    void carCountRight()
    {


    }
}
