using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TweenAlpha : UITweener
{
    public float from;
    public float to;
}
