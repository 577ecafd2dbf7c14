using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SwitchWidget : MonoBehaviour
{
    public Vector3 Pos { set { throw new System.NotImplementedException(); } }
    public Vector3 PosIn { get { throw new System.NotImplementedException(); } }
    public Vector3 PosOffset { get { throw new System.NotImplementedException(); } }
}
