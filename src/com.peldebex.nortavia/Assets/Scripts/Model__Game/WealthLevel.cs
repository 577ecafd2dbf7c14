using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WealthLevel
{
    public float multiples;
    public string GetWealthName() { throw new System.NotImplementedException(); }
}
