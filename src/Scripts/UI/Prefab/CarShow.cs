using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CarShow
{
    public void ShowMaxView() { throw new System.NotImplementedException(); }
    public void ShowMiddleView() { throw new System.NotImplementedException(); }
}
