using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Payment
{
    public static int CurrencyPayedBySMS { get { throw new System.NotImplementedException(); } }
    public static int CurrencyPayedBy3RD { get { throw new System.NotImplementedException(); } }
    public static int SMSPayDisabled { get { throw new System.NotImplementedException(); } set { throw new System.NotImplementedException(); } }
    public static int CurrentPayWay { get { throw new System.NotImplementedException(); } }
    public static int current3rdPayID;
    public static PayPlugin PayPlugin { get { throw new System.NotImplementedException(); } }
    public static string GetWMChannelID() { throw new System.NotImplementedException(); }
    public static bool CancelPay() { throw new System.NotImplementedException(); }
    public static bool IsPaying() { throw new System.NotImplementedException(); }
    public static bool NeedShowConfirmDialog() { throw new System.NotImplementedException(); }
    public static bool NeedChangePayWay() { throw new System.NotImplementedException(); }
    public static void SetActivePlugin(int payWay) { throw new System.NotImplementedException(); }
    public static void Pay(int buyId, Payment.PayResultDelegate callback) { throw new System.NotImplementedException(); }
    public static bool HasRMBPayPoint(int payPoint) { throw new System.NotImplementedException(); }
    public enum PayPoints
    {
        UNLOCK_NEXT_CHAPTER,
    }
    public delegate void PayResultDelegate(bool isPaySuccess, int payCode);
}
