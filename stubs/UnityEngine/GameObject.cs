// Stands in for UnityEngine.GameObject: a named, tagged node holding components, active or not.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        private bool active = true;
        private readonly Transform ownTransform;
        private readonly bool isAsset;
        internal bool dontDestroyOnLoad;
        internal string layoutPath;

        /// <summary>
        /// Takes any string here, while Unity throws a UnityException when a tag not defined in the
        /// tag manager is assigned.
        /// </summary>
        public string tag = "Untagged";

        public GameObject(string name) : this(name, null, false)
        {
        }

        internal GameObject(string name, Transform parent, bool asset)
        {
            this.name = name;
            isAsset = asset;
            ownTransform = new Transform();
            ownTransform.owner = this;
            components.Add(ownTransform);
            if (parent != null)
            {
                ownTransform.parentTransform = parent;
                parent.children.Add(ownTransform);
            }
            else if (!asset)
            {
                EngineHost.roots.Add(this);
            }
        }

        public Transform transform { get { return ownTransform; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get
            {
                if (!active || destroyed)
                    return false;
                Transform p = ownTransform.parentTransform;
                return p != null ? p.owner.activeInHierarchy : !isAsset;
            }
        }

        public AudioSource audio { get { return GetComponent<AudioSource>(); } }

        public void SetActive(bool value)
        {
            if (active == value)
                return;
            active = value;
            if (activeInHierarchy)
                EngineHost.AwakeTree(this);
        }

        public T GetComponent<T>() where T : Component
        {
            return GetComponent(typeof(T)) as T;
        }

        /// <summary>
        /// Has no destroyed check, so a destroyed object still returns its components, where Unity
        /// throws MissingReferenceException.
        /// </summary>
        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c))
                    return c;
            }
            return null;
        }

        // Unity 4: searches this object and its active descendants.
        public T GetComponentInChildren<T>() where T : Component
        {
            List<T> found = new List<T>();
            Collect(found, true);
            return found.Count > 0 ? found[0] : null;
        }

        public T[] GetComponentsInChildren<T>() where T : Component
        {
            List<T> found = new List<T>();
            Collect(found, false);
            return found.ToArray();
        }

        // This object and its active descendants.
        private bool Collect<T>(List<T> found, bool firstOnly) where T : Component
        {
            if (!active)
                return false;
            foreach (Component c in components)
            {
                if (c is T)
                {
                    found.Add((T)c);
                    if (firstOnly)
                        return true;
                }
            }
            foreach (Transform child in ownTransform.children.ToArray())
            {
                if (child.owner.Collect(found, firstOnly) && firstOnly)
                    return true;
            }
            return false;
        }

        public T AddComponent<T>() where T : Component
        {
            return AddComponent(typeof(T)) as T;
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.owner = this;
            components.Add(c);
            EngineHost.ComponentAdded(c);
            return c;
        }

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in EngineHost.ActiveObjects())
            {
                if (go.tag == tag)
                    return go;
            }
            return null;
        }
    }
}
