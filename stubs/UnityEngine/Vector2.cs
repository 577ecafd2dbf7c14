using System;
using System.Collections;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;
        public static bool operator ==(Vector2 lhs, Vector2 rhs) { throw new System.NotImplementedException(); }
        public static bool operator !=(Vector2 lhs, Vector2 rhs) { throw new System.NotImplementedException(); }
    }
}
