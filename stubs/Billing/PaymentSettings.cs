using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PaymentSettings
{
    public static int GetPayPointFromBuyID(int buyId) { throw new System.NotImplementedException(); }
}
