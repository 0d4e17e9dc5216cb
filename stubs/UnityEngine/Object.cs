// Stand-in for Unity's engine API (not the engine): objects, game objects, components and the transform hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Base of everything the engine owns; a destroyed object compares equal to null.</summary>
    public class Object
    {
        internal bool destroyed;
        string _name;

        /// <summary>The object's name (a component's is its GameObject's).</summary>
        public string name
        {
            get { return this is Component c ? c.gameObject.name : _name; }
            set { if (this is Component c) c.gameObject.name = value; else _name = value; }
        }

        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object o) { return o is Object u ? this == u : o == null && destroyed; }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        /// <summary>Clones a GameObject (or a component's GameObject) with its children and components, copying the fields Unity would serialize
        /// (public or [SerializeField]); references into the copied hierarchy point into the clone. Other objects are copied shallowly.</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            if (original is GameObject || original is Component) return (T)Host.Clone(original);
            var copy = (Object)original.MemberwiseClone();
            copy._name = original._name + "(Clone)";
            return (T)copy;
        }

        /// <summary>Destroys the object at the end of the frame.</summary>
        public static void Destroy(Object obj) { Host.QueueDestroy(obj); }

        /// <summary>Keeps the object's root through scene loads.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target is Component c ? c.gameObject : (GameObject)target;
            while (go.parent != null) go = go.parent;
            go.keepOnLoad = true;
        }
    }

    /// <summary>An object in the scene: a name, an active flag, components and a place in the hierarchy.</summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal readonly List<GameObject> children = new List<GameObject>();
        internal GameObject parent;
        internal bool keepOnLoad;
        bool _active = true;

        /// <summary>Makes a root object with a (Rect)Transform.</summary>
        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            components.Add(new RectTransform { gameObject = this });
            Host.roots.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public bool activeSelf { get { return _active; } }
        public bool activeInHierarchy { get { return _active && (parent == null || parent.activeInHierarchy); } }

        /// <summary>Activates or deactivates the object; OnEnable/OnDisable run on it and its children.</summary>
        public void SetActive(bool value)
        {
            if (_active == value) return;
            _active = value;
            Host.Refresh(this);
        }

        /// <summary>Adds a component; Awake and OnEnable run at once when the object is active.</summary>
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        /// <summary>Adds a component of the given type; Awake and OnEnable run at once when the object is active.</summary>
        public Component AddComponent(Type componentType)
        {
            var c = (Component)Activator.CreateInstance(componentType, true);
            Attach(c);
            Host.Refresh(this);
            return c;
        }

        internal void Attach(Component c) { c.gameObject = this; components.Add(c); }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T GetComponentInParent<T>() { return transform.GetComponentInParent<T>(); }
        public T[] GetComponentsInChildren<T>() { return transform.GetComponentsInChildren<T>(); }
    }

    /// <summary>A part of a GameObject.</summary>
    public class Component : Object
    {
        internal bool awoken, isOn, started;

        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        /// <summary>This object's component, else the nearest parent's.</summary>
        public T GetComponentInParent<T>()
        {
            for (GameObject g = gameObject; g != null; g = g.parent)
            {
                T c = g.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }

        /// <summary>The components of this object and its active descendants, depth first.</summary>
        public T[] GetComponentsInChildren<T>()
        {
            var list = new List<T>();
            Collect(gameObject, list);
            return list.ToArray();
        }

        static void Collect<T>(GameObject g, List<T> list)
        {
            list.AddRange(g.components.OfType<T>());
            foreach (GameObject child in g.children) if (child.activeSelf) Collect(child, list);
        }
    }

    /// <summary>A component that can be enabled.</summary>
    public class Behaviour : Component
    {
        [SerializeField] bool _enabled = true;

        public bool enabled
        {
            get { return _enabled; }
            set { if (_enabled == value) return; _enabled = value; Host.Refresh(gameObject); }
        }
    }

    /// <summary>A script: Unity messages (Awake, OnEnable, Start, Update, OnDisable, OnApplicationPause) are found by name and called by Host.</summary>
    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs the routine to its first yield now, then on later frames as its yields say.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { routine = routine, owner = this };
            Host.coroutines.Add(c);
            Host.Step(c);
            return c;
        }
    }

    /// <summary>Position, rotation and scale of an object, and its parent and children (enumerable).</summary>
    public class Transform : Component, IEnumerable
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        /// <summary>World position: the parents' positions plus the local one (rotation and scale are not applied).</summary>
        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public Transform parent { get { return gameObject.parent?.transform; } }
        public int childCount { get { return gameObject.children.Count; } }
        public Transform GetChild(int index) { return gameObject.children[index].transform; }
        public void Translate(Vector3 translation) { position += translation; }

        /// <summary>Moves the object under a new parent (null: a root), keeping its world position.</summary>
        public void SetParent(Transform p)
        {
            Vector3 world = position;
            GameObject g = gameObject;
            if (g.parent != null) g.parent.children.Remove(g); else Host.roots.Remove(g);
            g.parent = p?.gameObject;
            if (g.parent != null) g.parent.children.Add(g); else Host.roots.Add(g);
            position = world;
            Host.Refresh(g);
        }

        public IEnumerator GetEnumerator() { return gameObject.children.Select(c => c.transform).ToList().GetEnumerator(); }
    }

    /// <summary>The transform of a UI object (every object here has one).</summary>
    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
        public Vector2 offsetMax;
        public Rect rect;
    }

    /// <summary>A data asset.</summary>
    public class ScriptableObject : Object { }

    /// <summary>Base of the values a coroutine yields.</summary>
    public class YieldInstruction { }

    /// <summary>A running coroutine; yielding it waits until it finishes.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal object wait;
        internal Coroutine waiter;
        internal int frame;
        internal float resumeAt;
        internal bool done;
    }

    /// <summary>Waits the given game time.</summary>
    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>Waits until the end of the current frame.</summary>
    public class WaitForEndOfFrame : YieldInstruction { }
}
