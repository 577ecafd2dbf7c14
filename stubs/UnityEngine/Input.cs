// Stands in for UnityEngine.Input: no touches, no tilt.
using System;

namespace UnityEngine
{
    public static class Input
    {
        public static Vector3 acceleration { get { return Vector3.zero; } }
        public static int touchCount { get { return 0; } }

        public static Touch GetTouch(int index)
        {
            throw new ArgumentException("Index out of bounds.");
        }
    }
}
