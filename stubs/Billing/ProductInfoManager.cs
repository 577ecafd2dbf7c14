using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ProductInfoManager
{
    public static ProductInfoManager GetInstance() { throw new System.NotImplementedException(); }
    public ProductInfo GetProduct(string productCode) { throw new System.NotImplementedException(); }
}
