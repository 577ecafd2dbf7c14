// Stands in for UnityEngine.Camera: plain state, nothing is drawn.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
    }
}
