/*
 * Groups the cars by class and tracks the player's selected car. Init builds mListInfo from class
 * 3 down to class 0, so class c sits at list index 3 - c. The selection is kept as a car id, its
 * class, and its position in that class list, and changes made by ChangeCarById and
 * ChangeCarByClassId are written back to GameSettings.IndexCarItem. CarMinIndex and CarMaxIndex
 * derive the id range the selection cycles through, from the selected level's limit or, in
 * award-rank mode, from the current award-rank entry. The remaining lookups by id, gid and upgrade
 * level scan the static tables.
 */
using System.Collections.Generic;
using UnityEngine;

public class CarInfoManager
{
    /// <summary>
    /// Empty until Init runs, so class list lookups need Init to have been called first.
    /// </summary>
    private static List<List<CarInfo>> mListInfo = new List<List<CarInfo>>();

    /// <summary>
    /// Position of the current car within its class list, not its id.
    /// </summary>
    private static int mCurrentCarIndex = 0;
    private static int mCurrentCarId = 0;
    private static int mCurrentClassIndex = 0;

    private static UIEventListener.VoidDelegate delShowStore;

    private static CommonController commonController;

    private static int mCarMinIndex = 0;
    private static int mCarMaxIndex = 0;

    /// <summary>
    /// Picks the car id that fits the current award-rank limit: the last id when there is no limit,
    /// the limiting car's id for car limits, or the highest id in the class for class limits.
    /// Returns 0 outside award-rank mode, or when no car has the limit's gid.
    /// </summary>
    public static int AwardRankFitCarIndex
    {
        get
        {
            int fixIndex = 0;
            if (SceneConstant.isAwardRank)
            {
                int typeId = AwardRankManager.CurrentEntity.GetLimitTypeId();
                switch (typeId)
                {
                    case LimitInfoData.LIMIT_NONE:
                        // With no limit, the highest id is chosen: 15 for the sixteen-car table.
                        fixIndex = CarInfoData.datas.Length - 1;
                        break;
                    case LimitInfoData.LIMIT_SUGGEST_CAR:
                    case LimitInfoData.LIMIT_CAR:
                    case LimitInfoData.LIMIT_ONLY_CAR:
                        CarInfo car = CarInfoManager.GetCarInfoByGID(AwardRankManager.CurrentEntity.carLimitValue.Value);
                        if (car != null)
                        {
                            fixIndex = car.Id;
                        }
                        break;
                    case LimitInfoData.LIMIT_SUGGEST_CLASS:
                    case LimitInfoData.LIMIT_MAX_CLASS:
                    case LimitInfoData.LIMIT_ONLY_CLASS:
                        List<CarInfo> cList = CarInfoManager.GetCurrentCarClassListInfo(AwardRankManager.CurrentEntity.GetLimitClassId());
                        // Class lists are filled in ascending id order, so the last element is the
                        // class's highest id; class 1 holds ids 6 to 10, giving 10.
                        fixIndex = cList[cList.Count - 1].Id;
                        break;
                    default:
                        break;
                }
            }
            return fixIndex;
        }
    }



    /// <summary>
    /// Lowest id the selection may reach. It is recomputed from the live limit on every read; the
    /// field only keeps the last result.
    /// </summary>
    public static int CarMinIndex
    {
        get
        {
            if (!SceneConstant.isAwardRank)
            {
                mCarMinIndex = 0;
                // For normal levels, LimitId is read as a car id under car limits and as a class
                // id under class limits.
                if (LevelInfoManager.GetSelectedLevelInfo().LimitType.Id == LimitInfoData.LIMIT_ONLY_CAR)
                {
                    mCarMinIndex = LevelInfoManager.GetSelectedLevelInfo().LimitId;
                }
                else if (LevelInfoManager.GetSelectedLevelInfo().LimitType.Id == LimitInfoData.LIMIT_ONLY_CLASS)
                {
                    List<CarInfo> listInfo = GetCurrentCarClassListInfo(LevelInfoManager.GetSelectedLevelInfo().LimitId);
                    // The first element is the lowest id of the class; class 2 holds ids 3, 4 and
                    // 5, giving 3.
                    mCarMinIndex = listInfo[0].Id;
                }
            }
            else
            {
                mCarMinIndex = 0;
                // Both the limit type and its value must be present; otherwise the range starts at
                // 0.
                if (AwardRankManager.CurrentEntity.carLimitType.HasValue)
                {
                    if (AwardRankManager.CurrentEntity.carLimitValue.HasValue)
                    {
                        int typeId = AwardRankManager.CurrentEntity.GetLimitTypeId();
                        if (typeId == LimitInfoData.LIMIT_ONLY_CLASS)
                        {
                            List<CarInfo> cList = CarInfoManager.GetCurrentCarClassListInfo(AwardRankManager.CurrentEntity.GetLimitClassId());
                            mCarMinIndex = cList[0].Id;
                        }
                        else if (typeId == LimitInfoData.LIMIT_ONLY_CAR)
                        {
                            CarInfo car = CarInfoManager.GetCarInfoByGID(AwardRankManager.CurrentEntity.carLimitValue.Value);
                            if (car != null)
                            {
                                mCarMinIndex = car.Id;
                            }
                        }
                    }
                }
            }
            return mCarMinIndex;
        }
    }

    /// <summary>
    /// Highest id the selection may reach. LIMIT_CAR allows every id up to the limiting car, while
    /// LIMIT_ONLY_CAR, paired with CarMinIndex, allows only that car.
    /// </summary>
    public static int CarMaxIndex
    {
        get
        {
            if (!SceneConstant.isAwardRank)
            {
                mCarMaxIndex = CarInfoData.datas.Length - 1;
                if (LevelInfoManager.GetSelectedLevelInfo().LimitType.Id == LimitInfoData.LIMIT_MAX_CLASS ||
                    LevelInfoManager.GetSelectedLevelInfo().LimitType.Id == LimitInfoData.LIMIT_ONLY_CLASS)
                {
                    List<CarInfo> listInfos = GetCurrentCarClassListInfo(LevelInfoManager.GetSelectedLevelInfo().LimitId);
                    mCarMaxIndex = (listInfos[listInfos.Count - 1]).Id;
                }
                if (LevelInfoManager.GetSelectedLevelInfo().LimitType.Id == LimitInfoData.LIMIT_CAR ||
                    LevelInfoManager.GetSelectedLevelInfo().LimitType.Id == LimitInfoData.LIMIT_ONLY_CAR)
                {
                    mCarMaxIndex = LevelInfoManager.GetSelectedLevelInfo().LimitId;
                }
            }
            else
            {
                mCarMaxIndex = CarInfoData.datas.Length - 1;
                if (AwardRankManager.CurrentEntity.carLimitType.HasValue)
                {
                    if (AwardRankManager.CurrentEntity.carLimitValue.HasValue)
                    {
                        int typeId = AwardRankManager.CurrentEntity.GetLimitTypeId();
                        if (typeId == LimitInfoData.LIMIT_ONLY_CLASS || typeId == LimitInfoData.LIMIT_MAX_CLASS)
                        {
                            List<CarInfo> cList = CarInfoManager.GetCurrentCarClassListInfo(AwardRankManager.CurrentEntity.GetLimitClassId());
                            mCarMaxIndex = cList[cList.Count - 1].Id;
                        }
                        else if (typeId == LimitInfoData.LIMIT_CAR || typeId == LimitInfoData.LIMIT_ONLY_CAR)
                        {
                            CarInfo car = CarInfoManager.GetCarInfoByGID(AwardRankManager.CurrentEntity.carLimitValue.Value);
                            if (car != null)
                            {
                                mCarMaxIndex = car.Id;
                            }
                        }
                    }
                }
            }
            return mCarMaxIndex;
        }
    }





    public static void Init()
    {
        // Class ids run from 3 down to 0. List 0 therefore holds class 3 (ids 0 to 2) and list 3
        // holds class 0 (ids 11 to 15).
        for (int i = 3; i >= 0; i--)
        {
            List<CarInfo> car = new List<CarInfo>();
            for (int j = 0; j < CarInfoData._ID_MAX; j++)
            {
                if (CarInfoData.datas[j].ClassType.Id == i)
                {
                    car.Add(CarInfoData.datas[j]);
                }
            }
            mListInfo.Add(car);
        }

        // Unlocks car 0 each time Init runs. Passing null skips the toast, and no purchase
        // callback is pending.
        CarInfoData.datas[0].UnlockCarImmediately(null);//默认解锁第一辆车
        // Restores the saved car id. The class and position fields stay at their defaults until
        // ChangeCarById runs.
        mCurrentCarId = GameSettings.IndexCarItem;
    }

    public static List<List<CarInfo>> GetCarList()
    {
        return mListInfo;
    }

    public static List<CarInfo> GetCurrentCarClassListInfo(int classTypeId)
    {
        // The class id maps to a reversed list index: class 3 is at 0, class 0 at 3.
        return mListInfo[3 - classTypeId];
    }

    public static int CurrentCarId()
    {
        return mCurrentCarId;
    }

    public static int CurrentCarIndex()
    {
        return mCurrentCarIndex;
    }

    public static int CurrentCarClassIndex()
    {
        return mCurrentClassIndex;
    }

    public static void ChangeCar(int move)
    {
        // Steps, then wraps within the allowed range. With range 3 to 5, +1 from 5 gives 6, which
        // wraps to 3; -1 from 3 gives 2, which wraps to 5.
        mCurrentCarId += move;
        
        if (mCurrentCarId < CarMinIndex)
        {
            mCurrentCarId = CarMaxIndex;
        }
        if (mCurrentCarId > CarMaxIndex)
        {
            mCurrentCarId = CarMinIndex;
        }
        ChangeCarById(mCurrentCarId);
    }

    /// <summary>
    /// Sets the id, takes its class from the table, then searches that class list for the car's
    /// position. The position keeps its old value if the id is not found.
    /// </summary>
    public static void ChangeCarById(int id)
    {
        mCurrentCarId = id;
        mCurrentClassIndex = CarInfoData.datas[mCurrentCarId].ClassType.Id;
        for (int n = 0; n < mListInfo[3 - mCurrentClassIndex].Count; n++)
        {
            if (mCurrentCarId == mListInfo[3 - mCurrentClassIndex][n].Id)
            {
                mCurrentCarIndex = n;
                break;
            }
        }
        GameSettings.IndexCarItem = mCurrentCarId;
    }

    /// <summary>
    /// The argument indexes mListInfo directly and is also stored as the class index. The selection
    /// moves to the first car of that list.
    /// </summary>
    public static void ChangeCarByClassId(int classTypeId)
    {
        mCurrentCarIndex = 0;
        mCurrentClassIndex = classTypeId;
        mCurrentCarId = mListInfo[mCurrentClassIndex][mCurrentCarIndex].Id;
        GameSettings.IndexCarItem = mCurrentCarId;
    }

    public static CarInfo GetCurrentCarInfo()
    {
        return CarInfoData.datas[mCurrentCarId];
    }

    /// <summary>
    /// Bounds-checked lookup; ids outside 0 to _ID_MAX - 1 return null.
    /// </summary>
    public static CarInfo GetCarInfoById(int carId)
    {
        if (carId < 0 || carId >= CarInfoData._ID_MAX)
        {
            return null;
        }
        return CarInfoData.datas[carId];
    }

    /// <summary>
    /// Starts at 1, so car 0, which Init unlocks, is left out. Returns null rather than an empty
    /// array when no other car is unlocked.
    /// </summary>
    public static int[] GetUnlockCars()
    {
        List<int> list = new List<int>();
        for (int i = 1; i < CarInfoData._ID_MAX; i++)
        {
            if (!CarInfoData.datas[i].IsLocked)
            {
                list.Add(CarInfoData.datas[i].GID);
            }
        }
        return list.Count > 0 ? list.ToArray() : null;
    }

    /// <summary>
    /// Sums WealthManager's value for each unlocked car except car 0, keyed by the car's purchase
    /// shop entry id.
    /// </summary>
    public static int GetUnlockCarsWealth()
    {
        int wealth = 0;
        for (int i = 1; i < CarInfoData._ID_MAX; i++)
        {
            if (!CarInfoData.datas[i].IsLocked)
            {
                wealth += WealthManager.GetGoodWealthByGoodID(CarInfoData.datas[i].BuyShopInfo.Id);
            }
        }
        return wealth;
    }

    public static CarInfo GetCarInfoByGID(int gid)
    {
        for (int i = 0; i < CarInfoData._ID_MAX; i++)
        {
            if (CarInfoData.datas[i].GID == gid)
            {
                return CarInfoData.datas[i];
            }
        }
        return null;
    }
    /// <summary>
    /// Unlike GetCarInfoByGID, an unknown gid returns car 0's id instead of null.
    /// </summary>
    public static int GetCarIdByGID(int gid)
    {
        for (int i = 0; i < CarInfoData._ID_MAX; i++)
        {
            if (CarInfoData.datas[i].GID == gid)
            {
                return i;
            }
        }
        return CarInfoData.datas[0].Id;
    }
    /// <summary>
    /// Scans every row of every upgrade table for a matching car and level; returns 0 when no row
    /// matches.
    /// </summary>
    public static int GetCarMaxSpeed(int carid, int level)
    {
        for (int i = 0; i < UpgradeInfoData.datas.Length; i++)
        {
            for (int j = 0; j < UpgradeInfoData.datas[i].Length; j++)
            {
                if ((UpgradeInfoData.datas[i][j].CarId == carid) && (UpgradeInfoData.datas[i][j].Level == level))
                {
                    return UpgradeInfoData.datas[i][j].MaxSpeed;
                }
            }
        }
        return 0;
    }
    /// <summary>
    /// Same scan as GetCarMaxSpeed, returning the acceleration value or 0.
    /// </summary>
    public static int GetCarAccele(int carid, int level)
    {
        for (int i = 0; i < UpgradeInfoData.datas.Length; i++)
        {
            for (int j = 0; j < UpgradeInfoData.datas[i].Length; j++)
            {
                if ((UpgradeInfoData.datas[i][j].CarId == carid) && (UpgradeInfoData.datas[i][j].Level == level))
                {
                    return UpgradeInfoData.datas[i][j].Accele;
                }
            }
        }
        return 0;
    }
}
