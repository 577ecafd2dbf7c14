// Stands in for UnityEngine.Component: a part of a GameObject.
namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public Collider collider { get { return owner.GetComponent<Collider>(); } }

        public override string name { get { return owner.name; } set { owner.name = value; } }

        public T GetComponent<T>() where T : Component
        {
            return owner.GetComponent<T>();
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            return owner.GetComponentInChildren<T>();
        }
    }
}
