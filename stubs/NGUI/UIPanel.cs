using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public int depth { set { throw new System.NotImplementedException(); } }
}
