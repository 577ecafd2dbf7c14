/// <summary>
/// 车辆升级信息
/// </summary>
public class UpgradeInfo
{
    private int mCarId;
    private int mLevel;
    private int mMaxSpeed;
    private int mAccele;
    private float mRealAccele;
    private int mShopInfoId;

    /// <summary>
    /// CarInfoManager looks rows up by the pair (carId, level), so each pair should appear only
    /// once; the first match wins.
    /// </summary>
    public UpgradeInfo(int carId, int level, int maxSpeed, int accele, float realAccele, int shopInfoId)
    {
        mCarId = carId;
        mLevel = level;
        mMaxSpeed = maxSpeed;
        mAccele = accele;
        mRealAccele = realAccele;
        mShopInfoId = shopInfoId;
    }

    public int CarId
    {
        get { return mCarId; }
    }

    public int Level
    {
        get { return mLevel; }
    }

    public int MaxSpeed
    {
        get { return mMaxSpeed; }
    }

    public int Accele
    {
        get { return mAccele; }
    }

    public float RealAccele
    {
        get { return mRealAccele; }
    }

    /// <summary>
    /// 升到此级的购买信息 (0级没有)
    /// </summary>
    public BuyInfo UpgradeBuyInfo
    {
        // shopInfoId indexes ShopInfoData.datas directly and must be a valid row whenever this is
        // read.
        get { return ShopInfoData.datas[mShopInfoId].BuyInfo; }
    }

    public ShopInfo MaxSpeedShopInfo
    {
        get { return ShopInfoData.datas[mShopInfoId]; }
    }

    public ShopInfo AcceleShopInfo
    {
        get { return ShopInfoData.datas[mShopInfoId]; }
    }
}
