using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SwitcherAnimationWidget
{
    public void Init(bool isOn) { throw new System.NotImplementedException(); }
    public void On() { throw new System.NotImplementedException(); }
    public void Off() { throw new System.NotImplementedException(); }
}
