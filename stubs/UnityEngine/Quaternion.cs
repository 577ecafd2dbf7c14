using System;
using System.Collections;

namespace UnityEngine
{
    public struct Quaternion
    {
        public static Quaternion identity { get { throw new System.NotImplementedException(); } }
    }
}
