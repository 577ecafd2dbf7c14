/*
 * Describes one day's sign-in reward as an award type looked up in TypeInfoData plus a base amount
 * or car id. For coin and N2O, the base amount is multiplied by the current wealth level's
 * multiplier both in the hint text and in Obtain, so the toast shows the same count that is added.
 * Obtain grants the reward and returns what ToastWidget.Toast returns, and SignInController waits
 * that long before closing.
 */
using UnityEngine;

public class DailyInfo
{
    int mId;
    int mGID;
    TypeInfo mGoodType;
    /// <summary>
    /// Base amount for coin and N2O awards, or the car id for car awards.
    /// </summary>
    int mGoodIdOrCount;

    public DailyInfo(int id, int gid, string img, int goodType, int goodIdOrCount)
    {
        mId = id;
        mGID = gid;
        // goodType must be a valid index into TypeInfoData.datas, or construction throws.
        mGoodType = TypeInfoData.datas[goodType];
        mGoodIdOrCount = goodIdOrCount;
    }

    public int Id
    {
        get { return mId; }
    }

    public int GID
    {
        get { return mGID; }
    }

    public TypeInfo AwardType
    {
        get { return mGoodType; }
    }

    public string AwardHint
    {
        get
        {
            int wealthLevel = WealthManager.GetWealthLevel();
            float multiples = WealthLevelData.datas[wealthLevel].multiples;
            // The cast truncates toward zero: base 1000 at multiple 1.5 gives 1500, and base 3 at
            // 1.5 gives 4.
            int count = (int)(mGoodIdOrCount * multiples);

            if (mGoodType.Id == TypeInfoData.T_COIN)
            {
                return string.Format(i18n.GetString(450), count);
            }
            else if (mGoodType.Id == TypeInfoData.T_N2O)
            {
                return string.Format(i18n.GetString(454), count);
            }
            // Car and any other award type produce an empty hint.
            return string.Empty;
        }
    }

    public int AwardCountOrId
    {
        get { return mGoodIdOrCount; }
    }

    public string AwardImg
    {
        get
        {
            switch (AwardType.Id)
            {
                case TypeInfoData.T_COIN:
                    return "IconCoin";
                case TypeInfoData.T_N2O:
                    return "IconN2O";
                case TypeInfoData.T_CAR:
                    {
                        return string.Empty;
                    }
                default:
                    {
                        return string.Empty;
                    }
            }
        }
    }

    public float Obtain()
    {
        int wealthLevel = WealthManager.GetWealthLevel();
        float multiples = WealthLevelData.datas[wealthLevel].multiples;
        int count = (int)(AwardCountOrId * multiples);


        switch (AwardType.Id)
        {
            case TypeInfoData.T_COIN: GameSettings.AddCountCoin(count); break;
            case TypeInfoData.T_N2O: GameSettings.AddCountN2O(count); break;
            // Cars are unlocked by the raw id, not the scaled count.
            case TypeInfoData.T_CAR: CarInfoManager.GetCarInfoById(AwardCountOrId).UnlockCarImmediately(null); break;
        }
        return ToastWidget.Toast(AwardHint);
    }
}
