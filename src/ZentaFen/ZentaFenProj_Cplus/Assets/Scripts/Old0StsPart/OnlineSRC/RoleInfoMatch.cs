using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RoleInfoMatch
{
    public void SetName(string name) { throw new System.NotImplementedException(); }
}
