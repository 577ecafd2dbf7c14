using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class QualityManager
{
    public static float minimumFPS;
    public static float averageFPS;
    public static int GetQualityLevel() { throw new System.NotImplementedException(); }
}
