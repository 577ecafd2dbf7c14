/// <summary>
/// A widget whose only added part is the foreground sprite imgFG.
/// </summary>
public class ImageButtonWidget : AbstractWidget
{
    public UISprite imgFG;
}
