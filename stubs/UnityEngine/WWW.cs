using System;
using System.Collections;

namespace UnityEngine
{
    public class WWW
    {
        public WWW(string url) { throw new System.NotImplementedException(); }
        public WWW(string url, WWWForm form) { throw new System.NotImplementedException(); }
        public WWW(string url, byte[] postData) { throw new System.NotImplementedException(); }
        public bool isDone { get { throw new System.NotImplementedException(); } }
        public string error { get { throw new System.NotImplementedException(); } }
        public int size { get { throw new System.NotImplementedException(); } }
        public byte[] bytes { get { throw new System.NotImplementedException(); } }
    }
}
