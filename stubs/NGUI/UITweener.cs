using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public UITweener.Method method;
    public float duration;
    public void PlayForward() { throw new System.NotImplementedException(); }
    public enum Method
    {
        EaseOut,
    }
}
