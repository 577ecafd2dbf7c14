using System;
using System.Collections;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public bool playOnAwake { set { throw new System.NotImplementedException(); } }
        public bool isPlaying { get { throw new System.NotImplementedException(); } }
        public void Play() { throw new System.NotImplementedException(); }
        public void Stop() { throw new System.NotImplementedException(); }
    }
}
