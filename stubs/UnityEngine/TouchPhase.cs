using System;
using System.Collections;

namespace UnityEngine
{
    public enum TouchPhase
    {
        Began,
        Ended,
    }
}
