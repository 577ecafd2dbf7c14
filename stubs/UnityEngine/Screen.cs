using System;
using System.Collections;

namespace UnityEngine
{
    public static class Screen
    {
        public static int height { get { throw new System.NotImplementedException(); } }
    }
}
