using System;
using System.Collections;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        public Transform transform { get { throw new System.NotImplementedException(); } }
        public GameObject gameObject { get { throw new System.NotImplementedException(); } }
        public bool activeSelf { get { throw new System.NotImplementedException(); } }
        public AudioSource audio { get { throw new System.NotImplementedException(); } }
        public void SetActive(bool value) { throw new System.NotImplementedException(); }
        public T GetComponent<T>() where T : Component { throw new System.NotImplementedException(); }
        public T GetComponentInChildren<T>() where T : Component { throw new System.NotImplementedException(); }
        public T[] GetComponentsInChildren<T>() where T : Component { throw new System.NotImplementedException(); }
        public T AddComponent<T>() where T : Component { throw new System.NotImplementedException(); }
        public static GameObject FindGameObjectWithTag(string tag) { throw new System.NotImplementedException(); }
    }
}
