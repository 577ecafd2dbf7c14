// Stands in for UnityEngine.AsyncOperation: a scene load whose progress rises over frames to 0.9 (run by EngineHost).
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        internal string sceneName;
        internal int steps;

        public bool allowSceneActivation { get; set; }
        public float progress { get { return isDone ? 1f : steps / 10f; } }
        public bool isDone { get; internal set; }
    }
}
