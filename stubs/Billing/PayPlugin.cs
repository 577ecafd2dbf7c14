using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PayPlugin
{
    public virtual void Pay(int buyId) { throw new System.NotImplementedException(); }
}
