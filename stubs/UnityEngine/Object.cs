// Stand-in for the game engine's object model (UnityEngine): objects, components, the transform
// tree and the MonoBehaviour messages. It does only what this project's scripts and the example use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    /// <summary>
    /// Base of everything the engine owns. A component's name is its GameObject's name.
    /// </summary>
    public class Object
    {
        string objectName;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        /// <summary>
        /// Copies the object tree with its components; the copy is a scene root and each copied
        /// component is awakened when the copy is active.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            // Unlike Unity, the copy below keeps only the local position and scale, not the
            // rotation.
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            GameObject copy = Copy(source, null);
            copy.AwakeTree();
            return original is GameObject ? copy as T : copy.GetComponent(original.GetType()) as T;
        }

        static GameObject Copy(GameObject source, Transform parent)
        {
            var copy = new GameObject(source.name + (parent == null ? "(Clone)" : ""));
            copy.activeSelf = source.activeSelf;
            copy.transform.SetParent(parent, false);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components)
            {
                if (c is Transform)
                    continue;
                // A shallow copy: reference fields still point at the original's objects, even
                // ones inside the copied tree. Unity remaps such references to the matching
                // copies.
                var clone = (Component)c.MemberwiseClone();
                clone.Attach(copy);
                copy.components.Add(clone);
            }
            foreach (Transform child in source.transform.children)
                Copy(child.gameObject, copy.transform);
            return copy;
        }

        public static void Destroy(Object obj)
        {
            var go = obj as GameObject;
            if (go != null)
            {
                // The object is torn down at once and no OnDestroy runs. Unity defers destruction
                // to the end of the frame and calls OnDestroy.
                go.MarkDestroyed();
                go.transform.SetParent(null, false);
            }
            else
            {
                var c = (Component)obj;
                c.gameObject.components.Remove(c);
                // A destroyed object still compares unequal to null here, unlike Unity, where it
                // equals null.
                c.destroyed = true;
            }
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        public bool activeSelf { get; internal set; }
        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }

        /// <summary>
        /// A new object is active and a root of the running scene. Every transform is a
        /// RectTransform here, so UI and world objects share one kind of transform.
        /// </summary>
        public GameObject(string name = "GameObject")
        {
            this.name = name;
            activeSelf = true;
            transform = new RectTransform();
            transform.Attach(this);
            components.Add(transform);
            EngineHost.roots.Add(this);
        }

        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || !activeSelf)
                    return false;
                return transform.parent == null || transform.parent.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value)
                return;
            // Only Awake is triggered here; Unity also calls OnEnable and OnDisable when the
            // active state changes.
            activeSelf = value;
            if (value)
                AwakeTree();
        }

        internal void AwakeTree()
        {
            if (!activeInHierarchy)
                return;
            foreach (Component c in components.ToArray())
            {
                var mb = c as MonoBehaviour;
                if (mb != null)
                    mb.AwakeOnce();
            }
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.AwakeTree();
        }

        internal void MarkDestroyed()
        {
            destroyed = true;
            foreach (Transform child in transform.children)
                child.gameObject.MarkDestroyed();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            c.Attach(this);
            components.Add(c);
            var mb = c as MonoBehaviour;
            if (mb != null && activeInHierarchy)
                mb.AwakeOnce();
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T)
                    return (T)(object)c;
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            return components.Find(type.IsInstanceOfType);
        }

        /// <summary>
        /// Calls the method of that name, public or not, on every component that has one.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Component c in components.ToArray())
            {
                MethodInfo m = Component.FindMethod(c.GetType(), methodName);
                // A missing receiver is silently skipped here, whereas Unity by default logs an
                // error.
                if (m != null)
                    m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component : Object
    {
        internal bool destroyed;
        public GameObject gameObject { get; private set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        internal virtual void Attach(GameObject go)
        {
            gameObject = go;
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal static MethodInfo FindMethod(Type type, string methodName)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(methodName, flags);
                if (m != null)
                    return m;
            }
            return null;
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value, true); }
        }

        public Vector3 position
        {
            // World position is the parent's position plus the local one, ignoring the parents'
            // rotation and scale, which Unity applies.
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        /// <summary>
        /// Moves this transform under p (null: a scene root). With worldPositionStays the world
        /// position is kept, else the local one.
        /// </summary>
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 world = position;
            if (parentTransform != null)
                parentTransform.children.Remove(this);
            else
                EngineHost.roots.Remove(gameObject);
            parentTransform = p;
            if (p != null)
                p.children.Add(this);
            else if (!gameObject.destroyed)
                EngineHost.roots.Add(gameObject);
            if (worldPositionStays)
                position = world;
            gameObject.AwakeTree();
        }

        public void Translate(Vector3 translation)
        {
            localPosition = localPosition + translation;
        }

        public void SetAsLastSibling()
        {
            if (parentTransform == null)
                return;
            parentTransform.children.Remove(this);
            parentTransform.children.Add(this);
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// This object and every object below it, depth first; inactive ones only when asked.
        /// </summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : class
        {
            var found = new List<T>();
            Collect(found, includeInactive);
            return found.ToArray();
        }

        void Collect<T>(List<T> found, bool includeInactive) where T : class
        {
            if (!includeInactive && !gameObject.activeInHierarchy)
                return;
            foreach (Component c in gameObject.components)
            {
                var t = c as T;
                if (t != null)
                    found.Add(t);
            }
            foreach (Transform child in children)
                child.Collect(found, includeInactive);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;

        public bool isActiveAndEnabled
        {
            get { return enabled && !destroyed && gameObject.activeInHierarchy; }
        }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal string methodName;
        internal MonoBehaviour owner;
        internal float wait;
        internal int steppedFrame;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// Scripts: Awake once when first active in the hierarchy, Start once before the first
    /// Update, Update each frame while active and enabled; coroutines and Invoke on scaled time.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awakened;
        internal bool started;

        internal override void Attach(GameObject go)
        {
            base.Attach(go);
            awakened = started = false;
        }

        internal void AwakeOnce()
        {
            if (awakened)
                return;
            awakened = true;
            Call("Awake");
        }

        internal void Call(string methodName)
        {
            MethodInfo m = FindMethod(GetType(), methodName);
            if (m != null)
                m.Invoke(this, null);
        }

        /// <summary>
        /// Runs the routine to its first yield now; the host resumes it once a frame, or when a
        /// WaitForSeconds has passed.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return StartCoroutine(routine, null);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine((IEnumerator)FindMethod(GetType(), methodName).Invoke(this, null), methodName);
        }

        Coroutine StartCoroutine(IEnumerator routine, string methodName)
        {
            var co = new Coroutine { routine = routine, methodName = methodName, owner = this };
            if (EngineHost.Step(co))
                EngineHost.coroutines.Add(co);
            return co;
        }

        public void StopCoroutine(string methodName)
        {
            EngineHost.coroutines.RemoveAll(co => co.owner == this && co.methodName == methodName);
        }

        public void Invoke(string methodName, float time)
        {
            EngineHost.invokes.Add(new Coroutine { methodName = methodName, owner = this, wait = time, steppedFrame = EngineHost.frame });
        }
    }
}
