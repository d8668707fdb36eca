// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, with only the members the game's scripts call. Engine.cs runs them.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in the engine, a destroyed object compares equal to null and converts to false.
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object other && this == other;
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Destruction takes effect at once here: the object is marked destroyed and leaves its
        /// lists before the call returns, whereas Unity destroys it only after the current frame's
        /// update.
        /// </summary>
        public static void Destroy(Object o)
        {
            if (o is GameObject g) g.Remove();
            else if (o is Component c && c) { c.destroyed = true; c.gameObject.components.Remove(c); }
        }

        public static void DontDestroyOnLoad(Object o)
        {
            if (o) ((o as Component)?.gameObject ?? (GameObject)o).kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object =>
            Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool kept;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value || destroyed) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (!was && activeInHierarchy && !Engine.building) Engine.Wake(this, false);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy) return default;
            return components.OfType<T>().Concat(transform.children.Select(t => t.gameObject.GetComponentInChildren<T>()))
                .FirstOrDefault(c => c != null);
        }

        public bool CompareTag(string tag) => this.tag == tag;

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        internal void Remove()
        {
            if (!this) return;
            foreach (var child in transform.children.ToList()) child.gameObject.Remove();
            transform.parent = null;
            destroyed = true;
            foreach (var c in components) c.destroyed = true;
            Engine.objects.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();

        public T GetComponentInParent<T>()
        {
            for (var t = transform; t is not null; t = t.parent)
            {
                var c = t.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => Engine.Later(this, methodName, time);
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(new Engine.Job { owner = this, routine = routine });
        public void StopAllCoroutines() => Engine.jobs.RemoveAll(j => j.owner == this && j.routine != null);
        public static void print(object message) => Debug.Log(message);

        // Calls one of the engine's messages (Awake, Start, Update, OnTriggerEnter, ...) if the script has it.
        internal void Send(string message, object argument = null)
        {
            var method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }
    }

    public class Transform : Component
    {
        Transform up;
        Vector3 local;
        Quaternion turn = Quaternion.identity;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localScale = new Vector3(1, 1, 1);
        // Whether the game, not the scene file, has moved or turned it: the start shows where it went.
        public bool moved, turned;

        /// <summary>
        /// Setting the parent keeps the local position, so the world position jumps to parent plus
        /// local. Unity's parent setter keeps the world position instead.
        /// </summary>
        public Transform parent
        {
            get => up;
            set { up?.children.Remove(this); up = value; value?.children.Add(this); }
        }

        public Vector3 localPosition
        {
            get => local;
            set { local = value; moved |= !Engine.building; }
        }

        /// <summary>
        /// The world position is only the parent's position plus the local offset, ignoring the
        /// parent's rotation and scale, both of which Unity applies.
        /// </summary>
        public Vector3 position
        {
            get => up is null ? local : up.position + local;
            set => localPosition = up is null ? value : value - up.position;
        }

        /// <summary>
        /// The rotation is stored as given and never combined with the parent's, unlike Unity,
        /// where a child's world rotation follows its parent.
        /// </summary>
        public Quaternion rotation
        {
            get => turn;
            set { turn = value; turned |= !Engine.building; }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
    }
}
