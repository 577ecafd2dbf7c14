using System;
using System.Collections;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;
        public Vector3(float x, float y, float z) { throw new System.NotImplementedException(); }
        public static Vector3 zero { get { throw new System.NotImplementedException(); } }
        public static Vector3 one { get { throw new System.NotImplementedException(); } }
        public static Vector3 Scale(Vector3 a, Vector3 b) { throw new System.NotImplementedException(); }
        public static Vector3 operator +(Vector3 a, Vector3 b) { throw new System.NotImplementedException(); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { throw new System.NotImplementedException(); }
        public override bool Equals(object other) { throw new System.NotImplementedException(); }
    }
}
