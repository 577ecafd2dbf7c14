// Stands in for UnityEngine.AsyncOperation: a scene load whose progress rises over frames to 0.9 (run by EngineHost).
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        internal string sceneName;
        internal int steps;
        internal bool activate;
        internal bool isDoneFlag;

        public bool allowSceneActivation { get { return activate; } set { activate = value; } }
        public float progress { get { return isDoneFlag ? 1f : steps / 10f; } }
        public bool isDone { get { return isDoneFlag; } internal set { isDoneFlag = value; } }
    }
}
