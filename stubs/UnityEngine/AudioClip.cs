// Stands in for UnityEngine.AudioClip: a blank placeholder (no sound).
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }
}
