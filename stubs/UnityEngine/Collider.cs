using System;
using System.Collections;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { set { throw new System.NotImplementedException(); } }
    }
}
