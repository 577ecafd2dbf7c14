using System;
using System.Collections;

namespace UnityEngine
{
    public sealed class WaitForSeconds : YieldInstruction
    {
        public WaitForSeconds(float seconds) { throw new System.NotImplementedException(); }
    }
}
