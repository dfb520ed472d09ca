// Plain stand-in for the game engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): only what the game's scripts and the example host call. The frame loop
// that drives them is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName = "";
        public virtual string name { get => objectName; set => objectName = value; }

        // A destroyed object compares equal to null and converts to false, as in the engine.
        static bool Dead(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object a, Object b) => Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Dead(o);
        public override bool Equals(object o) => o is Object other ? this == other : o == null && destroyed;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        public static T Instantiate<T>(T original) where T : Object => Engine.Clone(original, null, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Engine.Clone(original, position, rotation);
        public static void Destroy(Object obj) => Engine.Destroy(obj);
        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object =>
            Engine.SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool inScene;
        /// <summary>
        /// Any string can be set here, while Unity throws when the tag is not defined in its tag
        /// list.
        /// </summary>
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.Register(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            Engine.ActiveChanged(this, was);
        }

        public T AddComponent<T>() where T : Component, new() => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            Engine.Added(c);
            return c;
        }

        // Finds the first component of the type or of a type derived from it.
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public bool CompareTag(string t) => tag == t;

        /// <summary>
        /// Matches the whole name only, while Unity reads a name that contains '/' as a path
        /// through parents.
        /// </summary>
        public static GameObject Find(string name) => Engine.SceneObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        public static GameObject FindGameObjectWithTag(string tag) => Engine.SceneObjects().FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);

        // Calls the named method on every script of the object that has it, with the argument if given.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var c in components.ToArray())
                Engine.Call(c, methodName, value == null ? Array.Empty<object>() : new[] { value });
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public bool CompareTag(string t) => gameObject.CompareTag(t);
        // Called on a copy made by Instantiate, so that it holds no state shared with the original.
        internal virtual void Cloned() { }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (this is MonoBehaviour m && gameObject.inScene && gameObject.activeInHierarchy && !Engine.loading)
                    Engine.Call(m, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal double resumeAt;
        internal int resumeFrame;
        internal bool done;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal List<Coroutine> coroutines = new List<Coroutine>();
        internal List<(string method, double at, float repeat)> invokes = new List<(string, double, float)>();

        internal override void Cloned()
        {
            awoken = started = false;
            coroutines = new List<Coroutine>();
            invokes = new List<(string, double, float)>();
        }

        // Runs the routine up to its first yield at once, then on from the frames that follow.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { routine = routine, owner = this };
            coroutines.Add(c);
            Engine.Step(c);
            return c;
        }

        public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Engine.Call(this, methodName));

        public void Invoke(string methodName, float time) => invokes.Add((methodName, Time.now + time, -1f));
        public void InvokeRepeating(string methodName, float time, float repeatRate) => invokes.Add((methodName, Time.now + time, repeatRate));
        public void CancelInvoke(string methodName) => invokes.RemoveAll(i => i.method == methodName);

        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition = Vector3.zero;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get => parentTransform; set => SetParent(value); }
        public int childCount => children.Count;
        /// <summary>
        /// An index out of range throws the list's ArgumentOutOfRangeException here, while Unity
        /// throws a UnityException.
        /// </summary>
        public Transform GetChild(int index) => children[index];

        public Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * Vector3.Scale(parentTransform.lossyScale, localPosition);
            set => localPosition = parentTransform == null ? value : Vector3.Scale(Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position), Inverse(parentTransform.lossyScale));
        }

        public Quaternion rotation
        {
            get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }

        static Vector3 Inverse(Vector3 s) => new Vector3(s.x == 0 ? 0 : 1 / s.x, s.y == 0 ? 0 : 1 / s.y, s.z == 0 ? 0 : 1 / s.z);

        // Moves along the object's own axes.
        public void Translate(Vector3 translation) => position += rotation * translation;

        // Keeps the world position, rotation and scale, as the engine does by default.
        public void SetParent(Transform newParent)
        {
            Vector3 p = position, s = lossyScale;
            Quaternion r = rotation;
            bool was = gameObject.activeInHierarchy;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            position = p;
            rotation = r;
            localScale = newParent == null ? s : Vector3.Scale(s, Inverse(newParent.lossyScale));
            Engine.ActiveChanged(gameObject, was);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
}
