using System;
using System.Collections;

namespace UnityEngine
{
    public class Behaviour : Component
    {
        public bool enabled { set { throw new System.NotImplementedException(); } }
    }
}
