using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ExamView
{
    public GameObject itemGrid;
    public void UpdateIndexTip() { throw new System.NotImplementedException(); }
}
