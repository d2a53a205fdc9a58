// Stand-in for the Unity engine, not the engine: a plain scene of objects and components with only
// the members that this game's scripts call, so that they build and run without Unity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        internal virtual bool alive => !destroyed;

        /// <summary>Takes a GameObject and its children out of the scene; their scripts stop.</summary>
        public static void Destroy(Object obj)
        {
            (obj as GameObject)?.Remove();
        }

        /// <summary>The components of type T on the scene's active objects.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object =>
            GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();

        // As in the engine, a destroyed object equals null and is false.
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && o.alive;
        public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new() => (T)AddComponent(typeof(T));

        /// <summary>
        /// Awake is not run here, unlike Unity, where AddComponent on an active object runs it at
        /// once.
        /// </summary>
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Only the flag changes in this stub; Unity also runs OnEnable or OnDisable, and Awake on
        /// first activation.
        /// </summary>
        public void SetActive(bool value) => active = value;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && alive && (!transform.parent || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only exact names match here; Unity also reads a name with "/" as a path through the
        /// hierarchy.
        /// </summary>
        public static GameObject Find(string name) => scene.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
        /// <summary>
        /// Any tag is accepted here, and a tag that no object carries gives null; Unity throws for
        /// a tag that is not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => scene.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);

        /// <summary>Calls the method on every script of this object; value, when given, is its argument.</summary>
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            foreach (var s in components.OfType<MonoBehaviour>().ToList())
            {
                received |= value == null ? s.Call(methodName) : s.Call(methodName, value);
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                MonoBehaviour.print("SendMessage " + methodName + " has no receiver!");
            }
        }

        internal void Remove()
        {
            if (destroyed) return;
            destroyed = true;
            scene.Remove(this);
            foreach (var child in transform.children.ToList()) child.gameObject.Remove();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        internal override bool alive => gameObject.alive;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        /// <summary>Calls the method on every script of this object and its active children.</summary>
        public void BroadcastMessage(string methodName, SendMessageOptions options)
        {
            if (!Broadcast(transform, methodName) && options == SendMessageOptions.RequireReceiver)
            {
                MonoBehaviour.print("BroadcastMessage " + methodName + " has no receiver!");
            }
        }

        static bool Broadcast(Transform t, string methodName)
        {
            bool received = false;
            if (!t.gameObject.activeInHierarchy) return false;
            foreach (var s in t.gameObject.components.OfType<MonoBehaviour>().ToList()) received |= s.Call(methodName);
            foreach (var child in t.children.ToList()) received |= Broadcast(child, methodName);
            return received;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Transform : Component
    {
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>
        /// A plain field that ignores the parent, unlike Unity's world-space position, which moves
        /// with the parent.
        /// </summary>
        public Vector3 position;
        public Quaternion localRotation = Quaternion.identity;

        public Quaternion rotation
        {
            get => _parent ? _parent.rotation * localRotation : localRotation;
            set => localRotation = _parent ? Quaternion.Inverse(_parent.rotation) * value : value;
        }

        /// <summary>Setting it keeps the world rotation; null detaches.</summary>
        public Transform parent
        {
            get => _parent;
            set
            {
                var world = rotation;
                _parent?.children.Remove(this);
                _parent = value;
                _parent?.children.Add(this);
                rotation = world;
            }
        }
    }
}
