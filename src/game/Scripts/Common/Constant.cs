using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Constant
{
    public static float ratioWidth;
    public static float ratioHeight;
    public static bool IsDeadTime() { throw new System.NotImplementedException(); }
    public delegate void VoidObjectDelegate(object request, object response, int error);
    public delegate void VoidVoidDelegate();
    public delegate void VoidStringDelegate(string msg);
}
