/// <summary>
/// 关卡对手(电脑车手)信息
/// </summary>
public class AIInfo
{
    private string mName;
    private int mCarId;

    /// <summary>
    /// carId is an index into CarInfoData.datas; AIInfoManager clamps it below _ID_MAX.
    /// </summary>
    public AIInfo(string name, int carId)
    {
        mName = name;
        mCarId = carId;
    }

    public string Name
    {
        get { return mName; }
    }

    public int CarId
    {
        get { return mCarId; }
    }
}
