using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ToastWidget
{
    public static float Toast(string msg) { throw new System.NotImplementedException(); }
    public static float Toast(GameObject parent, string msg) { throw new System.NotImplementedException(); }
}
