using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LabelButtonWidget : AbstractWidget
{
    public UISprite imgBG;
    public UISprite imgFG;
    public UILabel label;
    public void SetFGImg(string spriteName) { throw new System.NotImplementedException(); }
    public void SetLabel(string text) { throw new System.NotImplementedException(); }
    public void SetLabel(int stringId) { throw new System.NotImplementedException(); }
}
