/// <summary>
/// 关卡用车限制数据 (LimitId: 车Id或车级Id)
/// </summary>
public class LimitInfoData
{
    public const int LIMIT_NONE = 0;         // 不限
    public const int LIMIT_SUGGEST_CAR = 1;  // 推荐车
    public const int LIMIT_SUGGEST_CLASS = 2;// 推荐车级
    public const int LIMIT_CAR = 3;          // 指定车
    public const int LIMIT_MAX_CLASS = 4;    // 车级不高于
    public const int LIMIT_ONLY_CAR = 5;     // 只能用该车
    public const int LIMIT_ONLY_CLASS = 6;   // 只能用该车级

    public static readonly LimitInfo[] datas = new LimitInfo[]
    {
        new LimitInfo(LIMIT_NONE,          22001, 740),
        new LimitInfo(LIMIT_SUGGEST_CAR,   22002, 741),
        new LimitInfo(LIMIT_SUGGEST_CLASS, 22003, 742),
        new LimitInfo(LIMIT_CAR,           22004, 743),
        new LimitInfo(LIMIT_MAX_CLASS,     22005, 744),
        new LimitInfo(LIMIT_ONLY_CAR,      22006, 745),
        new LimitInfo(LIMIT_ONLY_CLASS,    22007, 746),
    };
}
