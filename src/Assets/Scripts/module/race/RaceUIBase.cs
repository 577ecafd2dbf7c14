using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RaceUIBase
{
    public static string FormatSeconds(int format, int hundredths) { throw new System.NotImplementedException(); }
}
