/// <summary>
/// 财富等级数据 0..9
/// </summary>
public class WealthLevelData
{
    /// <summary>
    /// Keep MinWealth ascending. The level is the last row reached, so 150000 wealth gives index 3
    /// and 1.6x.
    /// </summary>
    public static readonly WealthLevel[] datas = new WealthLevel[]
    {
        /*                财富  倍数  名字*/
        new WealthLevel(      0, 1.0f, 780),
        new WealthLevel(  20000, 1.2f, 781),
        new WealthLevel(  50000, 1.4f, 782),
        new WealthLevel( 100000, 1.6f, 783),
        new WealthLevel( 200000, 1.8f, 784),
        new WealthLevel( 400000, 2.0f, 785),
        new WealthLevel( 700000, 2.2f, 786),
        new WealthLevel(1000000, 2.5f, 787),
        new WealthLevel(1500000, 2.8f, 788),
        new WealthLevel(2500000, 3.0f, 789),
    };
}
