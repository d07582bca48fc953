// Stand-in for the Unity engine (not Unity itself): objects, components, scripts and transforms,
// with the life cycle that the player gives them. Only what the game's scripts call, plus what the
// start needs to drive it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Unity also makes == null true for a destroyed object; this stub has no such operator, so
        /// only the bool conversion sees the object as gone.
        /// </summary>
        internal bool destroyed;

        public string name { get; set; }

        // True for a live object: not null and not cleared away with its scene.
        public static implicit operator bool(Object obj) => obj != null && !obj.destroyed;

        // Copies the name and tag of a GameObject into the loaded scene; the placeholders that
        // Resources gives hold nothing else.
        public static Object Instantiate(Object original) =>
            new GameObject(original.name + "(Clone)") { tag = ((GameObject)original).tag };

        public static T FindObjectOfType<T>() where T : Object =>
            SceneManager.list.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);

        public override string ToString() => name;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (inScene)
                SceneManager.list.Add(this);
        }

        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Unity calls OnDisable when an object is deactivated; this stub calls nothing then.
        /// </summary>
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (!was && activeInHierarchy && SceneManager.live)
                Activate();
        }

        // Awake (once) and OnEnable for the scripts of this object and of its active children.
        internal void Activate()
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
            {
                if (!script.awoken)
                {
                    script.awoken = true;
                    script.Message("Awake");
                }
                if (script.enabled)
                    script.Message("OnEnable");
            }
            foreach (Transform child in transform.children.ToArray())
                if (child.gameObject.activeSelf)
                    child.gameObject.Activate();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
                if (found == null && child.gameObject.activeInHierarchy)
                    found = child.gameObject.GetComponentInChildren<T>();
            return found;
        }

        public bool CompareTag(string tag) => this.tag == tag;

        /// <summary>
        /// Unlike Unity, a name with slashes is not read as a path; only an exact name matches.
        /// </summary>
        public static GameObject Find(string name) => SceneManager.list.Find(o => o.name == name && o.activeInHierarchy);

        // Calls the method on each of this object's scripts; a word given for a number or bool is
        // read as one. Tells whether any script had the method.
        public bool SendMessage(string methodName, object value = null)
        {
            // Unity's SendMessage returns nothing and by default logs an error when no script has
            // the method; this stub stays silent.
            bool received = false;
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
            {
                MethodInfo method = script.GetType().GetMethods(MonoBehaviour.Methods).FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1);
                if (method == null)
                    continue;
                received = true;
                ParameterInfo[] parameters = method.GetParameters();
                if (parameters.Length == 1 && value is string word && parameters[0].ParameterType != typeof(string))
                    value = Convert.ChangeType(word, parameters[0].ParameterType, CultureInfo.InvariantCulture);
                MonoBehaviour.Run(script, method, parameters.Length == 0 ? null : new[] { value });
            }
            return received;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// In Unity, setting enabled calls OnEnable or OnDisable; here it only changes the flag.
        /// </summary>
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal const BindingFlags Methods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal bool awoken, started;

        internal bool live => enabled && gameObject.activeInHierarchy;

        public void Invoke(string methodName, float time) => SceneManager.invokes.Add((this, methodName, SceneManager.now + time));

        public static void print(object message) => Debug.Log(message);

        // Calls a parameterless method by name, as the engine calls Start, Update and Invokes.
        internal void Message(string methodName)
        {
            if (!messages.TryGetValue((GetType(), methodName), out MethodInfo method))
                messages[(GetType(), methodName)] = method = GetType().GetMethod(methodName, Methods, Type.EmptyTypes);
            if (method != null)
                Run(this, method, null);
        }

        // A script's exception is logged and the game goes on, as in the player.
        internal static void Run(MonoBehaviour script, MethodInfo method, object[] args)
        {
            try
            {
                method.Invoke(script, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>
        /// Unlike Unity, position and rotation are stored as they are, so a child does not move or
        /// turn with its parent.
        /// </summary>
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public Transform Find(string name) => children.Find(c => c.gameObject.name == name);

        public void Rotate(float xAngle, float yAngle, float zAngle) => rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        public void Translate(Vector3 translation) => position = position + rotation * translation;
        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
    }
}
