// Stand-in for Standard Assets' camera follow (not the asset): how far behind and how high the
// camera follows.
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class SmoothFollow : MonoBehaviour
    {
        public float distance;
        public float height;
    }
}
