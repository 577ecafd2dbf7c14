// Stands in for UnityEngine.Transform: the hierarchy (parent, children, Find by name or path) and local placement.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        private Vector3 position = Vector3.zero;
        private Vector3 scale = Vector3.one;
        private Vector3 euler = Vector3.zero;

        public Transform parent
        {
            get { return parentTransform; }
            set { EngineHost.SetParent(this, value); }
        }

        public Vector3 localPosition { get { return position; } set { position = value; } }
        public Vector3 localScale { get { return scale; } set { scale = value; } }
        public Vector3 localEulerAngles { get { return euler; } set { euler = value; } }
        public Quaternion localRotation { get { return Quaternion.Euler(euler); } }
        public int childCount { get { return children.Count; } }

        // A child by name, or a descendant by path "a/b"; inactive ones included, as in Unity.
        public Transform Find(string name)
        {
            Transform t = this;
            foreach (string part in name.Split('/'))
            {
                Transform next = null;
                foreach (Transform c in t.children)
                {
                    if (c.name == part)
                    {
                        next = c;
                        break;
                    }
                }
                if (next == null)
                    return null;
                t = next;
            }
            return t;
        }

        public Transform FindChild(string name)
        {
            return Find(name);
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }
    }
}
