/// <summary>
/// 比赛模式数据
/// </summary>
public class ModeInfoData
{
    public const int MODE_POSITION = 0;   // 前三名过关, 名次定星
    public const int MODE_TIME_LIMIT = 1; // 完赛过关, 用时定星
    public const int MODE_DUEL = 2;       // 完赛且前两名过关

    /// <summary>
    /// Rows follow the mode constants, so datas[MODE_x] holds the ModeInfo whose first argument is
    /// MODE_x.
    /// </summary>
    public static readonly ModeInfo[] datas = new ModeInfo[]
    {
        new ModeInfo(MODE_POSITION,   730, 733),
        new ModeInfo(MODE_TIME_LIMIT, 731, 734),
        new ModeInfo(MODE_DUEL,       732, 735),
    };
}
