using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SwitchScaleWidget
{
    public void Out() { throw new System.NotImplementedException(); }
}
