using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UISprite : UIWidget
{
    public string spriteName { set { throw new System.NotImplementedException(); } }
}
