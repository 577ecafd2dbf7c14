// Stands in for UnityEngine.AudioListener: plain state.
namespace UnityEngine
{
    public class AudioListener : Behaviour
    {
    }
}
