using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MaterialFactory
{
    public static void SetupForView(GameObject car, PaintInfo paint) { throw new System.NotImplementedException(); }
}
