// Stands in for UnityEngine.HideInInspector: an attribute with no effect here.
using System;

namespace UnityEngine
{
    public class HideInInspector : Attribute
    {
    }
}
