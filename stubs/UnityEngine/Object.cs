// Stand-in for the Unity engine's (version 4 API) object model: Object, GameObject, Component,
// Behaviour, MonoBehaviour and Transform, with only what the game's scripts and the host use.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in Unity, a destroyed object counts as false.
        public static implicit operator bool(Object o)
        {
            return !ReferenceEquals(o, null) && !o.destroyed;
        }

        /// <summary>
        /// Unlike Unity, which also copies the children, this copies only the original's own
        /// components, shallowly.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var from = (GameObject)original;
            var copy = new GameObject(from.name) { tag = from.tag };
            foreach (var c in from.components.Where(c => !(c is Transform)))
            {
                copy.components.Add(c.CopyTo(copy));
            }
            copy.transform.localScale = from.transform.localScale;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        /// <summary>
        /// Unity delays destruction until the end of the frame. Here the object and its children
        /// drop out of Engine.objects at once.
        /// </summary>
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            var gameObject = obj as GameObject;
            if (gameObject == null) return;
            Engine.objects.Remove(gameObject);
            foreach (var c in gameObject.components) c.destroyed = true;
            foreach (var child in gameObject.transform.children.ToArray()) Destroy(child.gameObject);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        private bool active = true;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value) { active = value; }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public Collider collider { get { return GetComponent<Collider>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }

        // Calls the named method on each script of this object (the host delivers trigger contacts with it).
        public void SendMessage(string methodName, object value)
        {
            foreach (var script in components.OfType<MonoBehaviour>().ToArray())
            {
                var method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method != null) method.Invoke(script, new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public Collider collider { get { return gameObject.collider; } }
        public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
        public AudioSource audio { get { return gameObject.audio; } }
        public Renderer renderer { get { return gameObject.renderer; } }

        internal virtual Component CopyTo(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public static void print(object message) { Debug.Log(message); }

        internal override Component CopyTo(GameObject owner)
        {
            var copy = (MonoBehaviour)base.CopyTo(owner);
            copy.started = false;
            return copy;
        }

        internal void Call(string method)
        {
            var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
            if (m != null) m.Invoke(this, null);
        }
    }

    // Positions add up the parents' positions; angles are Euler angles, each kept in 0..360.
    public class Transform : Component
    {
        private Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        private Vector3 localAngles;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                var worldPosition = position;
                var worldRotation = rotation;
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
                position = worldPosition;
                rotation = worldRotation;
            }
        }

        public Vector3 position
        {
            // Unlike Unity, the parent's rotation and scale do not apply; a world position is just
            // the sum of local positions.
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Vector3 localEulerAngles { get { return localAngles; } }

        public Quaternion localRotation
        {
            get { return new Quaternion(localAngles); }
            set { localAngles = Quaternion.Wrap(value.eulerAngles); }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotation : new Quaternion(parentTransform.rotation.eulerAngles + localAngles); }
            set { localAngles = Quaternion.Wrap(parentTransform == null ? value.eulerAngles : value.eulerAngles - parentTransform.rotation.eulerAngles); }
        }

        /// <summary>
        /// Unlike Unity's Find, a "/" path is not followed; only a direct child with that exact
        /// name matches.
        /// </summary>
        public Transform Find(string name)
        {
            return children.FirstOrDefault(c => c.gameObject.name == name);
        }

        public void Rotate(float x, float y, float z)
        {
            localAngles = Quaternion.Wrap(localAngles + new Vector3(x, y, z));
        }

        public Vector3 up
        {
            get { var a = rotation.eulerAngles.z * System.MathF.PI / 180; return new Vector3(-System.MathF.Sin(a), System.MathF.Cos(a), 0); }
        }

        public Vector3 right
        {
            get { var a = rotation.eulerAngles.z * System.MathF.PI / 180; return new Vector3(System.MathF.Cos(a), System.MathF.Sin(a), 0); }
        }
    }
}
