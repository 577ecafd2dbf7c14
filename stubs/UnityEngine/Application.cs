using System;
using System.Collections;

namespace UnityEngine
{
    public class Application
    {
        public static string loadedLevelName { get { throw new System.NotImplementedException(); } }
        public static void LoadLevel(string name) { throw new System.NotImplementedException(); }
        public static AsyncOperation LoadLevelAsync(string levelName) { throw new System.NotImplementedException(); }
        public static void Quit() { throw new System.NotImplementedException(); }
        public static void OpenURL(string url) { throw new System.NotImplementedException(); }
    }
}
