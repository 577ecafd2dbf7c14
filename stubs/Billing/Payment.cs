// Stand-in for the billing SDK (Payment): every payment answers unpaid; only a test's own SetPaidForTest(true) makes it pay.
using UnityEngine;

public class Payment
{
    public const int PAY_WAY_SMS = 1;
    public const int PAY_WAY_3RD = 2;
    public const int PAY_WAY_INTOUCH = 524288;

    // the payment error code of an unpaid answer
    public const int ERROR_UNPAID = -1;

    private const string KEY_SMS_PAY_DISABLED = "PAY_SMS_DISABLED";
    private const string KEY_PAID = "PAY_PAID_";

    public enum PayPoints
    {
        // the ShopInfoData id of the gift that unlocks the next chapter
        UNLOCK_NEXT_CHAPTER = 74,
    }

    public delegate void PayResultDelegate(bool isPaySuccess, int payCode);

    // the third-party pay way of this device: the setting D2_PAY_3RD_ID
    public static int current3rdPayID = int.Parse(PlatformUtil.GetSetting("PAY_3RD_ID", PAY_WAY_3RD.ToString()));

    private static bool paidForTest = false;
    private static int activePayWay = -1;

    // tests only
    public static void SetPaidForTest(bool paid)
    {
        paidForTest = paid;
    }

    // nothing is paid through this stand-in outside tests, which pay no money
    public static int CurrencyPayedBySMS { get { return 0; } }
    public static int CurrencyPayedBy3RD { get { return 0; } }

    public static int SMSPayDisabled
    {
        get { return PlayerPrefs.GetInt(KEY_SMS_PAY_DISABLED, 0); }
        set { PlayerPrefs.SetInt(KEY_SMS_PAY_DISABLED, value); }
    }

    // the active pay way: the one set last, else the setting D2_PAY_WAY
    public static int CurrentPayWay
    {
        get
        {
            if (activePayWay >= 0)
            {
                return activePayWay;
            }
            return int.Parse(PlatformUtil.GetSetting("PAY_WAY", PAY_WAY_SMS.ToString()));
        }
    }

    public static PayPlugin PayPlugin
    {
        get
        {
            if (CurrentPayWay == PAY_WAY_INTOUCH)
            {
                return new PayAnd_Intouch();
            }
            return new PayPlugin();
        }
    }

    public static string GetWMChannelID()
    {
        return PlatformUtil.Instance.Pay_GetWMChannelID();
    }

    // payments are answered at once: none is ever pending
    public static bool CancelPay()
    {
        return true;
    }

    public static bool IsPaying()
    {
        return false;
    }

    public static bool NeedShowConfirmDialog()
    {
        return false;
    }

    // there is no other pay way to offer
    public static bool NeedChangePayWay()
    {
        return false;
    }

    public static void SetActivePlugin(int payWay)
    {
        Debug.Log("Payment: active pay way " + payWay);
        activePayWay = payWay;
    }

    public static void Pay(int buyId, Payment.PayResultDelegate callback)
    {
        if (paidForTest)
        {
            Debug.Log("Payment: " + buyId + " paid (test)");
            PlayerPrefs.SetInt(KEY_PAID + buyId, 1);
            callback(true, 0);
        }
        else
        {
            Debug.Log("Payment: " + buyId + " unpaid");
            callback(false, ERROR_UNPAID);
        }
    }

    public static bool HasRMBPayPoint(int payPoint)
    {
        return PaymentSettings.GetPayPointFromBuyID(payPoint) != -1;
    }
}
