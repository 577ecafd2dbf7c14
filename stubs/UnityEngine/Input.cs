// Stands in for UnityEngine.Input: no touches unless the host gives some (EngineHost.SetTouches), no tilt.
namespace UnityEngine
{
    public static class Input
    {
        public static Vector3 acceleration { get { return Vector3.zero; } }
        public static int touchCount { get { return EngineHost.touches.Count; } }

        public static Touch GetTouch(int index)
        {
            return EngineHost.touches[index];
        }
    }
}
