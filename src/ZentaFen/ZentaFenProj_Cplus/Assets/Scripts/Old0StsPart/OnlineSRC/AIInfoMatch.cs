using UnityEngine;

// 奖励赛的一个AI对手（由服务器的AI信息生成）
public class AIInfoMatch
{
    private int mNpcId;
    private int mWeaponId;
    private int mRobotType;
    private int mNitrousNum;
    private int mCarId;
    private int mCarPaintId;
    private int mGroup;
    private int mCompensate;
    private int mRotate;
    private int mNitrousCount;
    private string mRhythmType;
    private int mMaxSpeed;
    private int mCarAccele;
    private RoleInfoMatch mRoleInfo;

    public AIInfoMatch(int npcId, int weaponId, int robotType, int nitrousNum, int carId, int carPaintId, int group, int compensate, int rotate, int nitrousCount, string rhythmType, int a, int b, int c, int maxSpeed, int carAccele)
    {
        mNpcId = npcId;
        mWeaponId = weaponId;
        mRobotType = robotType;
        mNitrousNum = nitrousNum;
        mCarId = carId;
        mCarPaintId = carPaintId;
        mGroup = group;
        mCompensate = compensate;
        mRotate = rotate;
        mNitrousCount = nitrousCount;
        mRhythmType = rhythmType;
        mMaxSpeed = maxSpeed;
        mCarAccele = carAccele;
    }

    public void SetRoleInfo(RoleInfoMatch roleInfo)
    {
        mRoleInfo = roleInfo;
    }

    public int NpcId { get { return mNpcId; } }
    public int WeaponId { get { return mWeaponId; } }
    public int RobotType { get { return mRobotType; } }
    public int NitrousNum { get { return mNitrousNum; } }
    public int CarId { get { return mCarId; } }
    public int CarPaintId { get { return mCarPaintId; } }
    public int Group { get { return mGroup; } }
    public int Compensate { get { return mCompensate; } }
    public int Rotate { get { return mRotate; } }
    public int NitrousCount { get { return mNitrousCount; } }
    public string RhythmType { get { return mRhythmType; } }
    public int MaxSpeed { get { return mMaxSpeed; } }
    public int CarAccele { get { return mCarAccele; } }
    public RoleInfoMatch RoleInfo { get { return mRoleInfo; } }
}
