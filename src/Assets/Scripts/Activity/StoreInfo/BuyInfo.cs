using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BuyInfo
{
    public BuyInfo(int id, int gid, string img, int typeCurrency, int currency, int typeItem, int itemCount, string extra, int hintId) { throw new System.NotImplementedException(); }
    public int Id { get { throw new System.NotImplementedException(); } }
    public int GID { get { throw new System.NotImplementedException(); } }
    public string Name { get { throw new System.NotImplementedException(); } set { throw new System.NotImplementedException(); } }
    public string Desc { get { throw new System.NotImplementedException(); } set { throw new System.NotImplementedException(); } }
    public int TypeCurrency { get { throw new System.NotImplementedException(); } }
    public int Currency { get { throw new System.NotImplementedException(); } }
    public int TypeItem { get { throw new System.NotImplementedException(); } }
    public int ItemCount { get { throw new System.NotImplementedException(); } }
}
