using UnityEngine;

/// <summary>
/// Pushes its own vehicle forward while the boost button is held; GameplayScript.BoostBtn sets
/// boost.
/// </summary>
public class VehicleNitro : MonoBehaviour
{
    public static bool boost;
    public float value = 10f;
    public float maxVelocity = 50f;

    Rigidbody m_rigidbody;

    void OnEnable()
    {
        m_rigidbody = GetComponent<Rigidbody>();
    }

    void FixedUpdate()
    {
        if (boost == true)
        {
            if (m_rigidbody.velocity.magnitude < maxVelocity)
            {
                m_rigidbody.AddRelativeForce(Vector3.forward * value, ForceMode.Acceleration);
            }
        }
    }
}
