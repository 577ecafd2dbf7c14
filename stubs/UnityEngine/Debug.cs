using System;
using System.Collections;

namespace UnityEngine
{
    public class Debug
    {
        public static void Log(object message) { throw new System.NotImplementedException(); }
    }
}
