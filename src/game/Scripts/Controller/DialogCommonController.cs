using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DialogCommonController
{
    public void SetDepth(int depth) { throw new System.NotImplementedException(); }
}
