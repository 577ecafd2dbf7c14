// Stands in for UnityEngine.Coroutine: a running routine and what it waits for (run by EngineHost).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        private object waitingFor;
        private int waitFrame;
        private float waitUntil;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }

        internal void Wait(object instruction)
        {
            waitingFor = instruction;
            waitFrame = EngineHost.frameCount;
            if (instruction is WaitForSeconds)
                waitUntil = Time.time + ((WaitForSeconds)instruction).seconds;
        }

        internal bool waitingForEndOfFrame { get { return waitingFor is WaitForEndOfFrame; } }

        internal bool Ready()
        {
            if (waitingFor is WaitForSeconds)
                return Time.time >= waitUntil - 0.0001f;
            if (waitingFor is WWW)
                return ((WWW)waitingFor).isDone;
            if (waitingFor is AsyncOperation)
                return ((AsyncOperation)waitingFor).isDone;
            if (waitingFor is Coroutine)
                return ((Coroutine)waitingFor).done;
            return waitFrame < EngineHost.frameCount;
        }
    }
}
