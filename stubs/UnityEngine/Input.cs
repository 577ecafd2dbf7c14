using System;
using System.Collections;

namespace UnityEngine
{
    public static class Input
    {
        public static Vector3 acceleration { get { throw new System.NotImplementedException(); } }
        public static int touchCount { get { throw new System.NotImplementedException(); } }
        public static Touch GetTouch(int index) { throw new System.NotImplementedException(); }
    }
}
