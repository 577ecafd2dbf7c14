using System;
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get { throw new System.NotImplementedException(); } }
        public Transform transform { get { throw new System.NotImplementedException(); } }
        public Collider collider { get { throw new System.NotImplementedException(); } }
        public T GetComponent<T>() where T : Component { throw new System.NotImplementedException(); }
        public T GetComponentInChildren<T>() where T : Component { throw new System.NotImplementedException(); }
    }
}
