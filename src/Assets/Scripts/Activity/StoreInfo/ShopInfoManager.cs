using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShopInfoManager
{
    public static int savedPayWay;
    public static void OnSMSPayDisabledChanged() { throw new System.NotImplementedException(); }
    public static ShopInfo GetSuitedShopInfo(string shopType, int cost) { throw new System.NotImplementedException(); }
    public enum ShopType
    {
        SHOP_COIN,
        SHOP_N2O,
        SHOP_GIFT,
    }
}
