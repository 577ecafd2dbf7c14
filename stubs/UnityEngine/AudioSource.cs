// Stands in for UnityEngine.AudioSource: plain state, no sound.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        private bool playing;

        public bool playOnAwake { get; set; }
        public bool isPlaying { get { return playing; } }

        public void Play()
        {
            playing = true;
        }

        public void Stop()
        {
            playing = false;
        }
    }
}
