// Stands in for UnityEngine.Touch: a plain value.
namespace UnityEngine
{
    public struct Touch
    {
        public Vector2 position { get; }
        public TouchPhase phase { get; }
    }
}
