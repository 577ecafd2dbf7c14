// Stands in for NGUI's UIAtlas: a sprite atlas (no art).
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}
