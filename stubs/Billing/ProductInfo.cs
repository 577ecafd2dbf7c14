using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ProductInfo
{
    public string PriceWord { get { throw new System.NotImplementedException(); } }
    public double PriceAmount { get { throw new System.NotImplementedException(); } }
}
