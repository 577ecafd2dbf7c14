// Stands in for NGUI's UITexture: a widget showing a texture (no art).
public class UITexture : UIWidget
{
}
