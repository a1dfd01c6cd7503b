// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Transform, Behaviour, MonoBehaviour); not Unity. Only the members the game's scripts call, and
// the few the host needs to build scenes, with the behaviour the scripts rely on: Find sees only
// objects active in the hierarchy, Awake runs when an object first becomes active, a destroyed
// object compares equal to null.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        public static implicit operator bool(Object target) => !IsNull(target);
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();

        static bool IsNull(Object target) => ReferenceEquals(target, null) || target.destroyed;

        /// <summary>Copies a placeholder prefab into the scene; placeholders are blank, so the name is all there is to copy.</summary>
        public static Object Instantiate(Object original) => new GameObject(original.name + "(Clone)");

        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

        public static void DestroyImmediate(Object target) => ((GameObject)target).Destroy();

        public static Object FindObjectOfType(Type type) =>
            GameObject.Active().SelectMany(gameObject => gameObject.components).FirstOrDefault(type.IsInstanceOfType);
    }

    public class GameObject : Object
    {
        /// <summary>Every object of the loaded scenes, in the order they were made.</summary>
        internal static readonly List<GameObject> live = new List<GameObject>();

        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            live.Add(this);
        }

        public bool activeInHierarchy =>
            !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        internal static IEnumerable<GameObject> Active() => live.ToList().Where(gameObject => gameObject.activeInHierarchy);

        public static GameObject Find(string name) => Active().FirstOrDefault(gameObject => gameObject.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => Active().FirstOrDefault(gameObject => gameObject.tag == tag);

        public bool CompareTag(string tag) => this.tag == tag;

        public void SetActive(bool value)
        {
            bool wasActive = activeInHierarchy;
            activeSelf = value;
            if (!wasActive && activeInHierarchy)
            {
                Wake();
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (activeInHierarchy)
            {
                Wake();
            }
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>() =>
            components.OfType<T>().Concat(transform.children.Where(child => child.gameObject.activeInHierarchy)
                .SelectMany(child => child.gameObject.GetComponentsInChildren<T>())).ToArray();

        /// <summary>
        /// Calls the method, public or not, on each script of this object, with the value when the method
        /// takes one.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            bool received = false;
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
            {
                received |= Player.Call(script, methodName, value);
            }
            if (!received)
            {
                Debug.Log("SendMessage " + methodName + " has no receiver on " + name + "!");
            }
        }

        /// <summary>Runs Awake on the scripts of this object and its active children that have not woken yet.</summary>
        internal void Wake()
        {
            if (SceneManager.building)
            {
                return;
            }
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
            {
                if (!script.awoken && activeInHierarchy)
                {
                    script.awoken = true;
                    Player.Call(script, "Awake", null);
                }
            }
            foreach (Transform child in transform.children.ToList())
            {
                if (child.gameObject.activeInHierarchy)
                {
                    child.gameObject.Wake();
                }
            }
        }

        internal void Destroy()
        {
            destroyed = true;
            components.ForEach(component => component.destroyed = true);
            live.Remove(this);
            transform.parent?.children.Remove(transform);
            foreach (Transform child in transform.children.ToList())
            {
                child.gameObject.Destroy();
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        internal Transform parent;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        /// <summary>A direct child by name, active or not.</summary>
        public Transform Find(string name) => children.FirstOrDefault(child => child.name == name);

        public void SetParent(Transform newParent)
        {
            parent = newParent;
            newParent.children.Add(this);
        }

        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public void StartCoroutine(string methodName) => Player.StartCoroutine(this, methodName);

        public void StopCoroutine(string methodName) => Player.StopCoroutine(this, methodName);
    }
}
