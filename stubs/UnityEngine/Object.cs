// Stand-in for the Unity engine, which can't be had here: objects, their components and the life
// cycle that Unity gives them, written from what the scripts in src/ call. Host.cs plays the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// Removes the object or component at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Host.toDestroy.Add(obj);
        }

        /// <summary>
        /// Keeps the object, or the object that holds the component, when a scene is loaded.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            (target is Component component ? component.gameObject : (GameObject)target).kept = true;
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = original.Copy();
            copy.transform.position = position;
            copy.transform.localRotation = rotation;
            if (copy.activeInHierarchy)
            {
                copy.Activated();
            }
            return copy;
        }

        /// <summary>
        /// As in Unity, a destroyed object equals null.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aGone = a is null || a.destroyed;
            bool bGone = b is null || b.destroyed;
            return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o && this == o;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;

        /// <summary>
        /// A new object joins the current scene at its root.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.roots.Add(this);
        }

        public Transform transform { get; }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Finds an active object by name.
        /// </summary>
        public static GameObject Find(string name)
        {
            // Names are compared whole, so a name containing '/' never matches here, whereas
            // Unity's Find treats it as a path through the hierarchy.
            foreach (GameObject obj in Host.All())
            {
                if (obj.name == name && obj.activeInHierarchy)
                {
                    return obj;
                }
            }
            return null;
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy)
            {
                Activated();
            }
            else if (was && !activeInHierarchy)
            {
                // A hidden object's coroutines stop, as they do in Unity.
                Host.timers.RemoveAll(t => t.Routine != null && t.Owner.transform.IsWithin(transform));
            }
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)AddComponent(typeof(T));
        }

        Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (!components.Exists(c => required.type.IsInstanceOfType(c)))
                {
                    AddComponent(required.type);
                }
            }
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (activeInHierarchy && component is MonoBehaviour behaviour)
            {
                behaviour.Wake();
            }
            return component;
        }

        /// <summary>
        /// Calls the named method, private too, on each behaviour of the object, with the value
        /// where the method takes one; a method that returns IEnumerator runs as a coroutine.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components.ToArray())
            {
                if (component is MonoBehaviour behaviour)
                {
                    // A behaviour without the method is skipped with no message, whereas Unity's
                    // SendMessage by default logs an error when nothing receives the message.
                    behaviour.Call(methodName, value);
                }
            }
        }

        internal void Activated()
        {
            foreach (Component component in components.ToArray())
            {
                if (component is MonoBehaviour behaviour)
                {
                    behaviour.Wake();
                }
            }
            foreach (Transform child in transform.children.ToArray())
            {
                if (child.gameObject.active)
                {
                    child.gameObject.Activated();
                }
            }
        }

        internal GameObject Copy()
        {
            GameObject copy = new GameObject(name);
            copy.active = false;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            copy.transform.localScale = transform.localScale;
            foreach (Component component in components)
            {
                if (!(component is Transform))
                {
                    copy.components.Add(component.Clone(copy));
                }
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Copy().transform.SetParent(copy.transform, false);
            }
            copy.active = active;
            return copy;
        }

        internal void Remove()
        {
            transform.SetParent(null, false);
            Host.roots.Remove(this);
            Gone();
        }

        void Gone()
        {
            destroyed = true;
            components.ForEach(c => c.destroyed = true);
            foreach (Transform child in transform.children)
            {
                child.gameObject.Gone();
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        internal Component Clone(GameObject owner)
        {
            // MemberwiseClone makes a shallow copy, so a reference field that points into the
            // copied tree still points at the original objects, whereas Unity's Instantiate remaps
            // such references to the new copies.
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            if (copy is MonoBehaviour behaviour)
            {
                behaviour.awoken = false;
                behaviour.started = false;
            }
            return copy;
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
                bool was = isEnabled;
                isEnabled = value;
                if (!was && value && this is MonoBehaviour behaviour && gameObject.activeInHierarchy)
                {
                    behaviour.Wake();
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        /// <summary>
        /// Runs the routine to its first yield at once; Host resumes it later.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Host.Resume(new Host.Timer { Owner = this, Routine = routine });
        }

        public void StopCoroutine(IEnumerator routine)
        {
            Host.timers.RemoveAll(t => t.Routine == routine);
        }

        public void Invoke(string methodName, float time)
        {
            Host.timers.Add(new Host.Timer { Owner = this, Method = methodName, Due = Host.now + time });
        }

        /// <summary>
        /// Awake the first time the object is active, then OnEnable while the behaviour is enabled.
        /// </summary>
        internal void Wake()
        {
            if (!awoken)
            {
                awoken = true;
                Call("Awake", null);
            }
            if (enabled)
            {
                Call("OnEnable", null);
            }
        }

        internal void Call(string methodName, object value)
        {
            MethodInfo method = null;
            for (Type type = GetType(); method == null && type != null; type = type.BaseType)
            {
                method = type.GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            }
            if (method == null)
            {
                return;
            }
            object result;
            try
            {
                result = method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                // An exception from the called method is rethrown with its own stack trace and
                // ends Host.Play or the caller, whereas Unity logs exceptions from its message
                // callbacks and goes on with the frame.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
            if (result is IEnumerator routine)
            {
                StartCoroutine(routine);
            }
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);

        public Transform parent { get; private set; }

        /// <summary>
        /// The parent's position plus localPosition.
        /// </summary>
        public Vector3 position
        {
            // The world position here only adds the parents' local positions and ignores their
            // rotation and scale, which Unity applies: a child at local (1, 0, 0) under a parent
            // scaled by 2 at the origin is at (1, 0, 0) here and at (2, 0, 0) in Unity.
            get { return parent is null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent is null ? value : value - parent.position; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 world = position;
            if (parent is null)
            {
                Host.roots.Remove(gameObject);
            }
            else
            {
                parent.children.Remove(this);
            }
            parent = newParent;
            if (parent is null)
            {
                Host.roots.Add(gameObject);
            }
            else
            {
                parent.children.Add(this);
            }
            // Only the position is kept; Unity's worldPositionStays also keeps the world rotation
            // and scale.
            if (worldPositionStays)
            {
                position = world;
            }
        }

        internal bool IsWithin(Transform root)
        {
            return ReferenceEquals(this, root) || (!(parent is null) && parent.IsWithin(root));
        }
    }
}
