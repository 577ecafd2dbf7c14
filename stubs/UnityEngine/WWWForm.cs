using System;
using System.Collections;

namespace UnityEngine
{
    public class WWWForm
    {
        public void AddBinaryData(string fieldName, byte[] contents) { throw new System.NotImplementedException(); }
    }
}
