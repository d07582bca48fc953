// Stand-in for the vehicle-physics asset (not the asset): the manager that holds the scene's
// vehicles, and the camera controller that the nitro looks up.
using UnityEngine;

namespace EVP
{
    public class VehicleManager : MonoBehaviour
    {
        public GameObject[] vehicles;
    }

    public class VehicleCameraController : MonoBehaviour { }
}
