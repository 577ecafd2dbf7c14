using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DrawerAnimationWidget : MonoBehaviour
{
    public Vector2 positionOffSetIn;
    public void In() { throw new System.NotImplementedException(); }
    public void Out() { throw new System.NotImplementedException(); }
}
