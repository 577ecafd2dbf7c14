using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FPSCounter2
{
    public static float minimumFPS;
    public static float averageFPS;
}
