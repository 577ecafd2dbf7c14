using System;
using System.Collections;

namespace UnityEngine
{
    public struct Color
    {
        public Color(float r, float g, float b) { throw new System.NotImplementedException(); }
        public static Color white { get { throw new System.NotImplementedException(); } }
        public static Color gray { get { throw new System.NotImplementedException(); } }
    }
}
