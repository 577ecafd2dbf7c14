using System;
using System.Collections;

namespace UnityEngine
{
    public static class Resources
    {
        public static Object Load(string path) { throw new System.NotImplementedException(); }
        public static AsyncOperation UnloadUnusedAssets() { throw new System.NotImplementedException(); }
    }
}
