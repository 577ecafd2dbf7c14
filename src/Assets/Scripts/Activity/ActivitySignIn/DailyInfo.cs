using UnityEngine;

public class DailyInfo
{
    int mId;
    int mGID;
    TypeInfo mGoodType;
    int mGoodIdOrCount;

    public DailyInfo(int id, int gid, string img, int goodType, int goodIdOrCount)
    {
        mId = id;
        mGID = gid;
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
            int count = (int)(mGoodIdOrCount * multiples);

            if (mGoodType.Id == 1) // coin
            {
                return string.Format(i18n.GetString(450), count);
            }
            else if (mGoodType.Id == 3) // nitrogen
            {
                return string.Format(i18n.GetString(454), count);
            }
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
                case 1: // coin
                    return "IconCoin";
                case 3: // nitrogen
                    return "IconN2O";
                case 2: // car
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
            case 1: GameSettings.AddCountCoin(count); break;
            case 3: GameSettings.AddCountN2O(count); break;
            case 2: CarInfoManager.GetCarInfoById(AwardCountOrId).UnlockCarImmediately(null); break;
        }
        return ToastWidget.Toast(AwardHint);
    }
}
