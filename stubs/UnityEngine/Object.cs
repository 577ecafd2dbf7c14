using System;
using System.Collections;

namespace UnityEngine
{
    public class Object
    {
        public string name { get { throw new System.NotImplementedException(); } set { throw new System.NotImplementedException(); } }
        public static Object Instantiate(Object original) { throw new System.NotImplementedException(); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { throw new System.NotImplementedException(); }
        public static void Destroy(Object obj) { throw new System.NotImplementedException(); }
        public static void DestroyImmediate(Object obj) { throw new System.NotImplementedException(); }
        public static void DontDestroyOnLoad(Object target) { throw new System.NotImplementedException(); }
        public static implicit operator bool(Object exists) { throw new System.NotImplementedException(); }
    }
}
