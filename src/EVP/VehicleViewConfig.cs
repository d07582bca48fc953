/*
 * Stores per-vehicle view settings set in the inspector: distance, height, their minimums,
 * damping, and look-at and driver-view transforms.
 */
using UnityEngine;

namespace EVP
{
    public class VehicleViewConfig : MonoBehaviour
    {
        public float viewDistance = 10.0f;
        public float viewHeight = 3.5f;
        public float viewMinDistance = 3.8f;
        public float viewDamping;
        public Transform lookAtPoint;
        public Transform driverView;
        public float viewMinHeight;
    }
}
