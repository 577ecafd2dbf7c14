using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UpgradeInfo
{
    public int CarId { get { throw new System.NotImplementedException(); } }
    public int Level { get { throw new System.NotImplementedException(); } }
    public int MaxSpeed { get { throw new System.NotImplementedException(); } }
    public int Accele { get { throw new System.NotImplementedException(); } }
    public float RealAccele { get { throw new System.NotImplementedException(); } }
    public BuyInfo UpgradeBuyInfo { get { throw new System.NotImplementedException(); } }
    public ShopInfo MaxSpeedShopInfo { get { throw new System.NotImplementedException(); } }
    public ShopInfo AcceleShopInfo { get { throw new System.NotImplementedException(); } }
}
