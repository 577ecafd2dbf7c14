using System;
using System.Collections;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get { throw new System.NotImplementedException(); } }
    }
}
