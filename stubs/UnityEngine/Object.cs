// Stands in for UnityEngine.Object (Unity 4): names, Instantiate/Destroy, false when null or destroyed.
namespace UnityEngine
{
    public class Object
    {
        private string objectName = string.Empty;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static Object Instantiate(Object original)
        {
            return PrefabLayout.Instantiate(original);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object clone = Instantiate(original);
            Transform t = ((GameObject)clone).transform;
            t.localPosition = position;
            t.localEulerAngles = rotation.eulerAngles;
            return clone;
        }

        // Takes effect at the end of the frame (the next frame when called between frames), as in Unity.
        public static void Destroy(Object obj)
        {
            EngineHost.DestroyLater(obj);
        }

        public static void DestroyImmediate(Object obj)
        {
            EngineHost.DestroyNow(obj);
        }

        // The scripts keep only root GameObjects.
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).dontDestroyOnLoad = true;
        }

        internal static bool IsNull(Object o)
        {
            return (object)o == null || o.destroyed;
        }

        public static implicit operator bool(Object exists)
        {
            return !IsNull(exists);
        }

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = IsNull(x);
            bool yNull = IsNull(y);
            if (xNull || yNull)
                return xNull && yNull;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public override bool Equals(object other)
        {
            if (other != null && !(other is Object))
                return false;
            return this == (Object)other;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            // Uses the short type name, as in "Player (GameObject)", where Unity prints the full
            // name, "Player (UnityEngine.GameObject)".
            return name + " (" + GetType().Name + ")";
        }
    }
}
