// Stands in for NGUI's UITexture: a widget showing a texture (no art).
using UnityEngine;

public class UITexture : UIWidget
{
}
