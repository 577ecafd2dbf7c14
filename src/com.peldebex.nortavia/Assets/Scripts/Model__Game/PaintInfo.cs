using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PaintInfo
{
    public int Id { get { throw new System.NotImplementedException(); } }
    public int GID { get { throw new System.NotImplementedException(); } }
    public bool IsLocked { get { throw new System.NotImplementedException(); } }
}
