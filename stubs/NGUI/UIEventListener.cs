using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
    public UIEventListener.VoidDelegate onClick;
    public static UIEventListener Get(GameObject go) { throw new System.NotImplementedException(); }
    public delegate void VoidDelegate(GameObject go);
}
