using System;
using System.Collections;

namespace UnityEngine
{
    public struct Touch
    {
        public Vector2 position { get { throw new System.NotImplementedException(); } }
        public TouchPhase phase { get { throw new System.NotImplementedException(); } }
    }
}
