using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
    public void Recenter() { throw new System.NotImplementedException(); }
}
