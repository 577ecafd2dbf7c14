using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ImageButtonWidget : AbstractWidget
{
    public UISprite imgFG;
}
