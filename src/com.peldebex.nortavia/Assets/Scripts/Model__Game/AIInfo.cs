/// <summary>
/// 关卡对手(电脑车手)信息
/// </summary>
public class AIInfo
{
    private int mId;
    private string mName;
    private int mCarId;
    private int mPaintId;
    private int mCarLevel;

    public AIInfo(int id, string name, int carId, int paintId, int carLevel)
    {
        mId = id;
        mName = name;
        mCarId = carId;
        mPaintId = paintId;
        mCarLevel = carLevel;
    }

    public int Id
    {
        get { return mId; }
    }

    public string Name
    {
        get { return mName; }
    }

    public int CarId
    {
        get { return mCarId; }
    }

    public int PaintId
    {
        get { return mPaintId; }
    }

    /// <summary>
    /// 车辆升级等级 0..5
    /// </summary>
    public int CarLevel
    {
        get { return mCarLevel; }
    }
}
