// Stands in for NGUI's UIAnchor: holds its pixel offset.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
    public Vector2 pixelOffset;
}
