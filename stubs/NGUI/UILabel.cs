using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UILabel : UIWidget
{
    public string text { get { throw new System.NotImplementedException(); } set { throw new System.NotImplementedException(); } }
    public int fontSize { set { throw new System.NotImplementedException(); } }
}
