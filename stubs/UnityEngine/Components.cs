// Stand-in for the Unity engine's built-in components (not Unity itself): no physics, sound,
// animation or drawing, only the state that the game's scripts set and read.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Unity's ForceMode also has Force and Impulse; this stub has only these two.
    /// </summary>
    public enum ForceMode { Acceleration, VelocityChange }

    public enum RigidbodyConstraints { None, FreezePositionX }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public RigidbodyConstraints constraints { get; set; }
        public bool freezeRotation { get; set; }

        // Acceleration acts over this frame's time; a velocity change acts at once.
        public void AddRelativeForce(Vector3 force, ForceMode mode) =>
            velocity = velocity + transform.rotation * (mode == ForceMode.Acceleration ? force * Time.deltaTime : force);
    }

    public class Collider : Component { }

    public class Collision
    {
        public Collision(GameObject gameObject) => this.gameObject = gameObject;

        public GameObject gameObject { get; }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;

        public static Camera main => SceneManager.list.Where(o => o.activeInHierarchy && o.CompareTag("MainCamera"))
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
    }

    public class AudioSource : Behaviour
    {
        public float volume { get; set; } = 1f;
        /// <summary>
        /// Unity clears isPlaying when the clip ends; here it stays true until Stop.
        /// </summary>
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Animator : Behaviour
    {
        public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;
    }

    public class ParticleSystem : Component
    {
        public Color startColor { get; set; } = Color.white;
    }

    public class MeshRenderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class Sprite : Object { }
}
