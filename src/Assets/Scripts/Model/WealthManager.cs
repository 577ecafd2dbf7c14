/// <summary>
/// 财富: 金币 + 氮气 + 已解锁商品(车, 涂装)的价值, 以金币计
/// </summary>
public class WealthManager
{
    private const int N2O_WEALTH = 1000;   // 一个氮气值多少金币
    private const int RMB_WEALTH = 100;    // 一分钱值多少金币

    private static int mWealth;

    public static int Wealth
    {
        get { return mWealth; }
    }

    public static void UpdateWealth()
    {
        // Example: 5000 coins and 3 N2O give 8000, before unlocked goods are added.
        int wealth = GameSettings.CountCoin + GameSettings.CountN2O * N2O_WEALTH;
        wealth += CarInfoManager.GetUnlockCarsWealth();
        if (PaintInfoManager.IsAllPaintUnlocked())
        {
            wealth += GetGoodWealthByGoodID(ShopInfoData.SHOP_PAINT_ALL);
        }
        mWealth = wealth;
    }

    public static int GetWealthLevel()
    {
        // Recomputes first, so the level reflects current coins and unlocks.
        UpdateWealth();
        int level = 0;
        for (int i = 0; i < WealthLevelData.datas.Length; i++)
        {
            if (mWealth >= WealthLevelData.datas[i].MinWealth)
            {
                level = i;
            }
        }
        return level;
    }

    /// <summary>
    /// 商品的价值(金币)
    /// </summary>
    public static int GetGoodWealthByGoodID(int shopId)
    {
        BuyInfo info = ShopInfoData.datas[shopId].BuyInfo;
        if (info.TypeCurrency == TypeInfoData.T_RMB)
        {
            // RMB prices count 100 coins per unit: a price of 600 is worth 60000 coins.
            return info.Currency * RMB_WEALTH;
        }
        return info.Currency;
    }
}
