// Stands in for UnityEngine.Time: game time, advanced only by EngineHost frames of 1/30 s.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get { return EngineHost.FrameTime; } }
        public static float time { get { return EngineHost.frameCount * EngineHost.FrameTime; } }
    }
}
