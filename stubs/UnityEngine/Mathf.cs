using System;
using System.Collections;

namespace UnityEngine
{
    public static class Mathf
    {
        public static float Abs(float f) { throw new System.NotImplementedException(); }
    }
}
