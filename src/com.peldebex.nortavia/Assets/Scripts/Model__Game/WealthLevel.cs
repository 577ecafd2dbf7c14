/// <summary>
/// 财富等级: 签到奖励倍数
/// </summary>
public class WealthLevel
{
    private int mId;
    private int mMinWealth;
    private int mNameStringId;

    public float multiples;

    public WealthLevel(int id, int minWealth, float multiples, int nameStringId)
    {
        mId = id;
        mMinWealth = minWealth;
        this.multiples = multiples;
        mNameStringId = nameStringId;
    }

    public int Id
    {
        get { return mId; }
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
