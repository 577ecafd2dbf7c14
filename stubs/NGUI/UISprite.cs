// Stands in for NGUI's UISprite: holds the name of its sprite (no art).
public class UISprite : UIWidget
{
    private string sprite = string.Empty;

    public string spriteName { get { return sprite; } set { sprite = value; } }
}
