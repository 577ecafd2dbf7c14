using UnityEngine;

/// <summary>
/// 表格的一个单元格：文字，可选的图集图片
/// </summary>
public class CellData
{
    private string mText;
    private UIAtlas mAtlas;
    private string mSprite;

    public CellData(string text, UIAtlas atlas, string sprite)
    {
        mText = text;
        mAtlas = atlas;
        mSprite = sprite;
    }

    public string Text
    {
        get { return mText; }
    }

    public UIAtlas Atlas
    {
        get { return mAtlas; }
    }

    public string Sprite
    {
        get { return mSprite; }
    }
}
