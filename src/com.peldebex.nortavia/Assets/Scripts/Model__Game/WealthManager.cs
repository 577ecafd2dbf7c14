using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WealthManager
{
    public static int Wealth { get { throw new System.NotImplementedException(); } }
    public static void UpdateWealth() { throw new System.NotImplementedException(); }
    public static int GetWealthLevel() { throw new System.NotImplementedException(); }
    public static int GetGoodWealthByGoodID(int shopId) { throw new System.NotImplementedException(); }
}
