using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LimitInfo
{
    public int Id { get { throw new System.NotImplementedException(); } }
    public int GID { get { throw new System.NotImplementedException(); } }
    public string Hint { get { throw new System.NotImplementedException(); } }
}
