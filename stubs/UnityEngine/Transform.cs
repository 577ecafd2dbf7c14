using System;
using System.Collections;

namespace UnityEngine
{
    public class Transform : Component
    {
        public Transform parent { get { throw new System.NotImplementedException(); } set { throw new System.NotImplementedException(); } }
        public Vector3 localPosition { get { throw new System.NotImplementedException(); } set { throw new System.NotImplementedException(); } }
        public Vector3 localScale { get { throw new System.NotImplementedException(); } set { throw new System.NotImplementedException(); } }
        public Vector3 localEulerAngles { get { throw new System.NotImplementedException(); } set { throw new System.NotImplementedException(); } }
        public Quaternion localRotation { get { throw new System.NotImplementedException(); } }
        public int childCount { get { throw new System.NotImplementedException(); } }
        public Transform Find(string name) { throw new System.NotImplementedException(); }
        public Transform FindChild(string name) { throw new System.NotImplementedException(); }
        public Transform GetChild(int index) { throw new System.NotImplementedException(); }
    }
}
