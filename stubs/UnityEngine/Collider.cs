// Stands in for UnityEngine.Collider: plain state (NGUI buttons take clicks through it in Unity).
namespace UnityEngine
{
    public class Collider : Component
    {
        private bool isEnabled = true;

        public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
    }
}
