using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ModeInfo
{
    public int Id { get { throw new System.NotImplementedException(); } }
    public string ModeName { get { throw new System.NotImplementedException(); } }
    public string Desc { get { throw new System.NotImplementedException(); } }
}
