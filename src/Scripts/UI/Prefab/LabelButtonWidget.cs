/// <summary>
/// A button widget with a background sprite, a foreground sprite and a label; the label is set from
/// raw text or from a string id through i18n.
/// </summary>
public class LabelButtonWidget : AbstractWidget
{
    public UISprite imgBG;
    public UISprite imgFG;
    public UILabel label;

    public void SetFGImg(string spriteName)
    {
        imgFG.spriteName = spriteName;
    }

    public void SetLabel(string text)
    {
        label.text = text;
    }

    public void SetLabel(int stringId)
    {
        label.text = i18n.GetString(stringId);
    }
}
