/// <summary>
/// 财富等级: 签到奖励倍数
/// </summary>
public class WealthLevel
{
    private int mMinWealth;
    private int mNameStringId;

    public float multiples;

    /// <summary>
    /// minWealth is an inclusive threshold compared with WealthManager.Wealth.
    /// </summary>
    public WealthLevel(int minWealth, float multiples, int nameStringId)
    {
        mMinWealth = minWealth;
        this.multiples = multiples;
        mNameStringId = nameStringId;
    }

    /// <summary>
    /// 达到此等级所需财富
    /// </summary>
    public int MinWealth
    {
        get { return mMinWealth; }
    }

    public string GetWealthName()
    {
        return i18n.GetString(mNameStringId);
    }
}
