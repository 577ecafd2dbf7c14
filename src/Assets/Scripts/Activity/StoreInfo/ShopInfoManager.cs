/// <summary>
/// 商店管理
/// </summary>
public class ShopInfoManager
{
    public enum ShopType
    {
        SHOP_COIN,
        SHOP_N2O,
        SHOP_GIFT,
    }

    /// <summary>
    /// 玩家的第三方支付方式 (短信支付不可用或失败时换用)
    /// </summary>
    public static int savedPayWay
    {
        get
        {
            return Payment.current3rdPayID;
        }
    }

    /// <summary>
    /// 短信支付开关变化: 关闭时商店换用第三方支付, 打开时换回短信支付
    /// </summary>
    public static void OnSMSPayDisabledChanged()
    {
        // When SMS pay is off (value 1), the active plugin becomes the saved third-party one and
        // PayWay becomes 0. Any other value restores the platform's plugin and sets PayWay to 1.
        if (Payment.SMSPayDisabled == 1)
        {
            Payment.SetActivePlugin(savedPayWay);
            GameSettings.PayWay = 0;
        }
        else
        {
            Payment.SetActivePlugin(PlatformUtil.Instance.Pay_GetPluginID());
            GameSettings.PayWay = 1;
        }
    }

    /// <summary>
    /// 能补足花费的最小包, 没有则取最大的包
    /// </summary>
    public static ShopInfo GetSuitedShopInfo(string shopType, int cost)
    {
        // One pass tracks both answers. Take rows of one type with amounts 10, 35, 65 and 140. A
        // cost of 50 gives 65. A cost of 200 matches no row, so the largest, 140, is returned. A
        // type no row has returns null.
        ShopInfo suited = null;
        ShopInfo largest = null;
        for (int i = 0; i < ShopInfoData.datas.Length; i++)
        {
            ShopInfo info = ShopInfoData.datas[i];
            if (!info.ShopType.Equals(shopType))
            {
                continue;
            }
            if (largest == null || info.GoodAmountOrId > largest.GoodAmountOrId)
            {
                largest = info;
            }
            // Both comparisons are strict, so on equal amounts the earlier row in the table is
            // kept.
            if (info.GoodAmountOrId >= cost && (suited == null || info.GoodAmountOrId < suited.GoodAmountOrId))
            {
                suited = info;
            }
        }
        return suited != null ? suited : largest;
    }
}
