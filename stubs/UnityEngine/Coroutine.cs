using System;
using System.Collections;

namespace UnityEngine
{
    public class Coroutine : YieldInstruction
    {
    }
}
