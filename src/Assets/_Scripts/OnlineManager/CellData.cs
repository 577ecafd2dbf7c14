/// <summary>
/// 表格的一个单元格：文字，可选的图片
/// </summary>
public class CellData
{
    private string mText;
    private string mSprite;

    /// <summary>
    /// Sprite may be null. TableDataProvider then hides that cell's icon.
    /// </summary>
    public CellData(string text, string sprite)
    {
        mText = text;
        mSprite = sprite;
    }

    public string Text
    {
        get { return mText; }
    }

    public string Sprite
    {
        get { return mSprite; }
    }
}
