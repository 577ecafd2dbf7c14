using System;
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) { throw new System.NotImplementedException(); }
        public void Invoke(string methodName, float time) { throw new System.NotImplementedException(); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { throw new System.NotImplementedException(); }
        public void CancelInvoke(string methodName) { throw new System.NotImplementedException(); }
    }
}
