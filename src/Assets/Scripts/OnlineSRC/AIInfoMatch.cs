// 奖励赛的一个AI对手（由服务器的AI信息生成）
public class AIInfoMatch
{
    private int mCarId;
    private int mGroup;
    private int mCompensate;
    private int mRotate;
    private string mRhythmType;
    private RoleInfoMatch mRoleInfo;

    /// <summary>
    /// Only car, group, compensate, rotate and rhythm type are kept from the arguments. RoleInfo
    /// stays null until SetRoleInfo is called.
    /// </summary>
    public AIInfoMatch(int npcId, int weaponId, int robotType, int nitrousNum, int carId, int carPaintId, int group, int compensate, int rotate, int nitrousCount, string rhythmType, int a, int b, int c, int maxSpeed, int carAccele)
    {
        mCarId = carId;
        mGroup = group;
        mCompensate = compensate;
        mRotate = rotate;
        mRhythmType = rhythmType;
    }

    public void SetRoleInfo(RoleInfoMatch roleInfo)
    {
        mRoleInfo = roleInfo;
    }

    public int CarId { get { return mCarId; } }
    public int Group { get { return mGroup; } }
    public int Compensate { get { return mCompensate; } }
    public int Rotate { get { return mRotate; } }
    public string RhythmType { get { return mRhythmType; } }
    public RoleInfoMatch RoleInfo { get { return mRoleInfo; } }
}
