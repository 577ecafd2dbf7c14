using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ParticleConstant
{
    public static void ShowEffectItemLight(GameObject go, UIWidget widget) { throw new System.NotImplementedException(); }
}
