// Plain stand-in for the Unity engine (not Unity itself): Object, GameObject and Component, with
// Unity's life cycle and messages, on an in-memory scene. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        // A destroyed object tests false and equals null, as in Unity.
        static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static implicit operator bool(Object o) { return Alive(o); }
        public static bool operator ==(Object a, Object b) { return Alive(a) ? ReferenceEquals(a, b) : !Alive(b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return ReferenceEquals(this, o) || (o == null && destroyed); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent = null)
        {
            GameObject clone = original.CloneTree();
            clone.name = original.name + "(Clone)";
            clone.transform.SetParent(parent);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            clone.SetActive(original.activeSelf);
            return clone;
        }

        /// <summary>
        /// Takes effect at once, removing the object and its children right away, whereas Unity
        /// waits until the end of the frame. A component passed here is left in place, unlike
        /// Unity, which removes that component.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject go = obj as GameObject;
            if (go)
                go.DestroyTree();
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = Attach(new Transform());
            all.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value || destroyed)
                return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy && !EngineLoop.loading)
                Propagate(!was);
        }

        // Awake (once), OnEnable or OnDisable, component by component, parents before children.
        internal void Propagate(bool active)
        {
            foreach (Component c in components.ToArray())
            {
                if (activeInHierarchy != active)
                    return;
                Behaviour b = c as Behaviour;
                if (b && active)
                    b.Activate();
                else if (b)
                    b.Deactivate();
            }
            foreach (Transform child in transform.children.ToArray())
                if (child.gameObject.activeSelf)
                    child.gameObject.Propagate(active);
        }

        internal T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = Attach(new T());
            Behaviour b = component as Behaviour;
            if (b && activeInHierarchy && !EngineLoop.loading)
                b.Activate();
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(type.IsInstanceOfType);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            Collect(found, includeInactive);
            return found.ToArray();
        }

        void Collect<T>(List<T> found, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
                return;
            found.AddRange(components.OfType<T>());
            foreach (Transform child in transform.children)
                child.gameObject.Collect(found, includeInactive);
        }

        // Reaches the method of that name on every component, private ones too.
        public void SendMessage(string methodName, object value = null)
        {
            object[] args = value == null ? new object[0] : new[] { value };
            bool received = false;
            foreach (Component c in components.ToArray())
                received |= c.Call(methodName, args) != Component.NoMethod;
            if (!received)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>
        /// A tag that no object carries gives null here, while Unity throws when the tag was never
        /// defined in the project.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            return all.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
        }

        // A copy of this object and its children, inactive until the caller sets it active.
        internal GameObject CloneTree()
        {
            GameObject copy = new GameObject(name) { tag = tag, activeSelf = false };
            foreach (Component c in components)
                if (!(c is Transform))
                    copy.Attach(c.CloneFor());
            foreach (Transform child in transform.children)
            {
                GameObject childCopy = child.gameObject.CloneTree();
                childCopy.transform.SetParent(copy.transform, false);
                childCopy.transform.localPosition = child.localPosition;
                childCopy.transform.localRotation = child.localRotation;
                childCopy.activeSelf = child.gameObject.activeSelf;
            }
            return copy;
        }

        internal void DestroyTree()
        {
            SetActive(false);
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.DestroyTree();
            transform.SetParent(null, false);
            foreach (Component c in components)
                c.destroyed = true;
            destroyed = true;
            all.Remove(this);
        }
    }

    public class Component : Object
    {
        internal static readonly object NoMethod = new object();
        internal bool awoken, started;

        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
        public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }

        internal Component CloneFor()
        {
            // The copy is shallow, so any field that points at another object or component still
            // points at the original's. Unity's Instantiate remaps references that stay inside the
            // cloned hierarchy to the matching clones.
            Component copy = (Component)MemberwiseClone();
            copy.awoken = copy.started = false;
            return copy;
        }

        // Calls this component's method of that name, whatever its access; NoMethod when it has none.
        internal object Call(string method, object[] args)
        {
            for (Type t = GetType(); t != typeof(Component); t = t.BaseType)
            {
                MethodInfo[] found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == method).ToArray();
                MethodInfo match = found.FirstOrDefault(m => m.GetParameters().Length == args.Length && (args.Length == 0 || Fits(m.GetParameters()[0].ParameterType, args[0])))
                    ?? found.FirstOrDefault(m => m.GetParameters().Length == 0);
                if (match == null)
                    continue;
                ParameterInfo[] ps = match.GetParameters();
                object[] values = ps.Select((p, i) => Convert(args[i], p.ParameterType)).ToArray();
                try
                {
                    return match.Invoke(this, values);
                }
                catch (TargetInvocationException e)
                {
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
            }
            return NoMethod;
        }

        static bool Fits(Type type, object arg)
        {
            return type.IsInstanceOfType(arg) || (arg is IConvertible && type.IsPrimitive) || (arg is GameObject && typeof(Component).IsAssignableFrom(type));
        }

        static object Convert(object arg, Type type)
        {
            if (type.IsInstanceOfType(arg))
                return arg;
            GameObject go = arg as GameObject;
            return go ? go.GetComponent(type) : System.Convert.ChangeType(arg, type, System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value)
                    return;
                isEnabled = value;
                if (awoken && gameObject.activeInHierarchy)
                    Call(value ? "OnEnable" : "OnDisable", new object[0]);
            }
        }

        public bool isActiveAndEnabled { get { return isEnabled && gameObject.activeInHierarchy; } }

        internal void Activate()
        {
            if (!awoken)
            {
                awoken = true;
                Call("Awake", new object[0]);
            }
            if (isActiveAndEnabled)
                Call("OnEnable", new object[0]);
        }

        internal void Deactivate()
        {
            if (awoken && isEnabled)
                Call("OnDisable", new object[0]);
            EngineLoop.routines.RemoveAll(r => r.owner == this);
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(System.Collections.IEnumerator routine)
        {
            return EngineLoop.Start(this, routine);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine((System.Collections.IEnumerator)Call(methodName, new object[0]));
        }
    }
}
