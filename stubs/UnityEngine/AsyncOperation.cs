using System;
using System.Collections;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public bool allowSceneActivation { set { throw new System.NotImplementedException(); } }
        public float progress { get { throw new System.NotImplementedException(); } }
    }
}
