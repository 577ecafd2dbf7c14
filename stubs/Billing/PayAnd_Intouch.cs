using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PayAnd_Intouch : PayPlugin
{
    public string GetPayCode(int payPoint) { throw new System.NotImplementedException(); }
}
