/*
 * Holds one car's fixed table data (ids, name string, class, shop entries) together with the
 * player's progress on it: locked state, speed and acceleration upgrade levels, and chosen paint.
 * The constructor loads each progress value from PlayerPrefs under a key made of a prefix plus the
 * car id. Stat properties find the car's row set in UpgradeInfoData and index it by the current
 * level. Each purchase method stores one success callback in delUpdateUI and passes a BuyInfo to
 * BuyInfoModel.Buy. On success, the matching ...Immediately method raises and saves the level,
 * then fires and clears the callback. UnlockFail only clears it.
 */
using System;
using UnityEngine;

public class CarInfo
{

    /// <summary>
    /// PlayerPrefs key prefixes with the car id appended, so car 3's lock flag is stored under
    /// "Car_Locked3".
    /// </summary>
    const string CAR_LOCKED = "Car_Locked";
    const string CAR_CURRENT_MAXSPEED_LEVEL = "Car_Current_MaxSpeed_Level";
    const string CAR_CURRENT_ACCELE_LEVEL = "Car_Current_Accele_Level";
    const string CURRENT_SELECTED_PAINT = "Current_Selected_Paint";

    private readonly int mId;
    private readonly int mGID;
    private readonly int mNameStringId;
    private readonly int mClassType;
    private readonly int mShopInfoId;
    private readonly int mTryId;

    private int mCurrentMaxSpeedLevel;
    private int mCurrentAcceleLevel;
    private int mCurrentSelectedPaint;
    private string mAlias;

    /// <summary>
    /// True while the car is not bought. PlayerPrefs holds 1 for unlocked, and a missing key reads
    /// as the default 0, so a car starts locked until a purchase or Init unlocks it.
    /// </summary>
    private bool bIsLocked;

    private ShopInfo mShopInfo;

    /// <summary>
    /// Success callback of the purchase in flight. While it is non-null, new purchase requests
    /// return early; success or failure clears it.
    /// </summary>
    private UIEventListener.VoidDelegate delUpdateUI;

    public CarInfo(int id, int gid, int nameStringId, int classType, String alias, int shopInfoId, int tryId)
    {
        mId = id;
        mGID = gid;
        mNameStringId = nameStringId;
        mClassType = classType;

        mAlias = alias;

        mShopInfoId = shopInfoId;
        mTryId = tryId;

        // A stored 0 or an absent key both mean locked; in this class only UnlockCarImmediately
        // writes 1.
        bIsLocked = (PlayerPrefs.GetInt(CAR_LOCKED + mId, 0) == 0);
        // Levels default to 0, which is row 0 of the upgrade table, so a fresh car reads its base
        // stats.
        mCurrentMaxSpeedLevel = PlayerPrefs.GetInt(CAR_CURRENT_MAXSPEED_LEVEL + mId, 0);
        mCurrentAcceleLevel = PlayerPrefs.GetInt(CAR_CURRENT_ACCELE_LEVEL + mId, 0);
        mCurrentSelectedPaint = PlayerPrefs.GetInt(CURRENT_SELECTED_PAINT + mId, 0);
    }

    public int Id
    {
        get
        {
            return mId;
        }
    }
    public int GID
    {
        get
        {
            return mGID;
        }
    }
    public string CarName
    {
        get
        {
            return i18n.GetString(mNameStringId);
        }
    }
    public ClassInfo ClassType
    {
        get
        {
            return ClassInfoData.datas[mClassType];
        }
    }
    public ShopInfo BuyShopInfo
    {
        get
        {
            mShopInfo = ShopInfoData.datas[mShopInfoId];
            // The shop entry's name and hint strings are used as format strings, with the
            // localized car name inserted into their placeholder.
            mShopInfo.BuyInfo.Name = String.Format(i18n.GetString(mShopInfo.GoodNameId), CarName);
            mShopInfo.BuyInfo.Desc = String.Format(i18n.GetString(mShopInfo.HintId), CarName);
            return mShopInfo;
        }
    }
    public ShopInfo TryShopInfo
    {
        get
        {
            return ShopInfoData.datas[mTryId];
        }
    }
    public UpgradeInfo[] UpgradeInfos
    {
        get
        {
            // Looks for the upgrade table whose first row carries this car's id, checking the
            // first _ID_MAX tables. Returns null when none matches.
            for (int i = 0; i < CarInfoData._ID_MAX; i++)
            {
                if (UpgradeInfoData.datas[i][0].CarId == Id)
                {
                    return UpgradeInfoData.datas[i];
                }
            }
            return null;
        }
    }
    public int CurrentMaxSpeedLevel
    {
        get
        {
            return mCurrentMaxSpeedLevel;
        }
    }
    public int CurrentMaxSpeed
    {
        get
        {
            // The level is used directly as the row index, e.g. max-speed level 2 reads
            // UpgradeInfos[2].MaxSpeed.
            return UpgradeInfos[mCurrentMaxSpeedLevel].MaxSpeed;
        }
    }
    public int CurrentAcceleLevel
    {
        get
        {
            return mCurrentAcceleLevel;
        }
    }
    public int CurrentAccele
    {
        get
        {
            return UpgradeInfos[mCurrentAcceleLevel].Accele;
        }
    }
    public float CurrentRealAccele
    {
        get
        {
            return UpgradeInfos[mCurrentAcceleLevel].RealAccele;
        }
    }
    public int BaseMaxSpeed
    {
        get
        {
            // Row 0 holds the unupgraded stats. The last row, used by the Max... properties, holds
            // the fully upgraded ones.
            return UpgradeInfos[0].MaxSpeed;
        }
    }
    public int MaxMaxSpeed
    {
        get
        {
            return UpgradeInfos[UpgradeInfos.Length - 1].MaxSpeed;
        }
    }
    public float BaseAccele
    {
        get
        {
            return UpgradeInfos[0].Accele;
        }
    }
    public float MaxAccele
    {
        get
        {
            return UpgradeInfos[UpgradeInfos.Length - 1].Accele;
        }
    }

    public float BaseRealAccele
    {
        get
        {
            return UpgradeInfos[0].RealAccele;
        }
    }
    public float MaxRealAccele
    {
        get
        {
            return UpgradeInfos[UpgradeInfos.Length - 1].RealAccele;
        }
    }
    public bool IsLocked
    {
        get
        {
            return bIsLocked;
        }
    }

    public String Alias
    {
        get
        {
            return mAlias;
        }
    }

    public PaintInfo[] PaintArray
    {
        get
        {
            return PaintInfoManager.GetPaintList(mId);
        }
    }
    public PaintInfo ChangePaint(int paintIndex)
    {
        // Any index outside the paint list, negative included, falls back to paint 0 and saves
        // that. For example, with three paints, index 5 selects and returns paint 0.
        if (paintIndex >= PaintArray.Length || paintIndex < 0)
        {
            mCurrentSelectedPaint = 0;
            PlayerPrefs.SetInt(CURRENT_SELECTED_PAINT + mId, 0);
            return PaintArray[0];
        }
        else
        {
            mCurrentSelectedPaint = paintIndex;
            PlayerPrefs.SetInt(CURRENT_SELECTED_PAINT + mId, paintIndex);
            return PaintArray[paintIndex];
        }
    }
    public PaintInfo GetCurrentSelectedPaint()
    {
        return PaintArray[mCurrentSelectedPaint];
    }
    public int GetCurrentSelectedPaintIndex()
    {
        return mCurrentSelectedPaint;
    }
    public void UnlockCar(AbstractController parent, UIEventListener.VoidDelegate delAfterSuccess)
    {

        // A purchase already in flight keeps its own callback, so this request is dropped rather
        // than replacing it.
        if (delUpdateUI != null)
        {
            return;
        }
        delUpdateUI = delAfterSuccess;
        // BuyInfoModel gets UnlockCarImmediately for success and UnlockFail for failure.
        BuyInfoModel.Buy(BuyShopInfo.BuyInfo, parent, UnlockCarImmediately, UnlockFail, false);

    }
    /// <summary>
    /// Success path of UnlockCar; CarInfoManager.Init also calls it with null to unlock car 0. A
    /// non-null message is shown as a toast on the PanelRoot object.
    /// </summary>
    public void UnlockCarImmediately(String msg)
    {
        if (msg != null)
        {
            ToastWidget.Toast(GameObject.FindGameObjectWithTag("PanelRoot"), msg);
        }
        bIsLocked = false;
        PlayerPrefs.SetInt(CAR_LOCKED + mId, 1);
        if (delUpdateUI != null)
        {
            // The callback gets null as its GameObject and is cleared afterwards, so the next
            // purchase can begin.
            delUpdateUI(null);
            delUpdateUI = null;
        }
    }

    /// <summary>
    /// Price of the next combined upgrade, read from the row one above the max-speed level. Returns
    /// -1 once that level reaches the last row, e.g. level 4 in a five-row table.
    /// </summary>
    public int UpgradeCarCurrency
    {
        get
        {
            if (mCurrentMaxSpeedLevel < UpgradeInfos.Length - 1)
            {
                return UpgradeInfos[mCurrentMaxSpeedLevel + 1].UpgradeBuyInfo.Currency;
            }
            else
            {
                return -1;
            }
        }
    }

    public void UpgradeCar(AbstractController parent, UIEventListener.VoidDelegate delAfterSuccess)
    {
        // The combined upgrade is gated only on the max-speed level.
        if (mCurrentMaxSpeedLevel < UpgradeInfos.Length - 1)
        {
            if (delUpdateUI != null)
            {
                return;
            }
            delUpdateUI = delAfterSuccess;
            BuyInfoModel.Buy(UpgradeInfos[mCurrentMaxSpeedLevel + 1].UpgradeBuyInfo, parent, UpgradeImmediately, UnlockFail, false);
        }
    }

    public void UpgradeImmediately(String msg)
    {
        Debug.Log("Upgrade Success!");
        ToastWidget.Toast(GameObject.FindGameObjectWithTag("PanelRoot"), msg);

        UMengConstant.CheckFirstCarUpView();

        // Both levels rise by one and are saved under their own keys, so they reload on the next
        // construction.
        mCurrentMaxSpeedLevel++;
        PlayerPrefs.SetInt(CAR_CURRENT_MAXSPEED_LEVEL + mId, mCurrentMaxSpeedLevel);
        mCurrentAcceleLevel++;
        PlayerPrefs.SetInt(CAR_CURRENT_ACCELE_LEVEL + mId, mCurrentAcceleLevel);
        if (delUpdateUI != null)
        {
            delUpdateUI(null);
            delUpdateUI = null;
        }
    }

    /// <summary>
    /// Same as UpgradeCarCurrency, but the price comes from the next row's max-speed shop entry.
    /// </summary>
    public int UpgradeCarMaxSpeedCurrency
    {
        get
        {
            if (mCurrentMaxSpeedLevel < UpgradeInfos.Length - 1)
            {
                return UpgradeInfos[mCurrentMaxSpeedLevel + 1].MaxSpeedShopInfo.BuyInfo.Currency;
            }
            else
            {
                return -1;
            }
        }
    }

    /// <summary>
    /// Buys only the max-speed step; does nothing once the level is at the last row.
    /// </summary>
    public void UpgradeCarMaxSpeed(AbstractController parent, UIEventListener.VoidDelegate delAfterSuccess)
    {
        if (mCurrentMaxSpeedLevel < UpgradeInfos.Length - 1)
        {
            if (delUpdateUI != null)
            {
                return;
            }
            delUpdateUI = delAfterSuccess;
            BuyInfoModel.Buy(UpgradeInfos[mCurrentMaxSpeedLevel + 1].MaxSpeedShopInfo.BuyInfo, parent, UpgradeMaxSpeedImmediately, UnlockFail, false);
        }
    }

    public void UpgradeMaxSpeedImmediately(String msg)
    {
        mCurrentMaxSpeedLevel++;
        PlayerPrefs.SetInt(CAR_CURRENT_MAXSPEED_LEVEL + mId, mCurrentMaxSpeedLevel);
        if (delUpdateUI != null)
        {
            delUpdateUI(null);
            delUpdateUI = null;
        }
    }

    /// <summary>
    /// Based on the acceleration level and the next row's acceleration shop entry; returns -1 at
    /// the top row.
    /// </summary>
    public int UpgradeCarAcceleCurrency
    {
        get
        {
            if (mCurrentAcceleLevel < UpgradeInfos.Length - 1)
            {
                return UpgradeInfos[mCurrentAcceleLevel + 1].AcceleShopInfo.BuyInfo.Currency;
            }
            else
            {
                return -1;
            }
        }
    }

    public void UpgradeCarAccele(AbstractController parent, UIEventListener.VoidDelegate delAfterSuccess)
    {
        if (mCurrentAcceleLevel < UpgradeInfos.Length - 1)
        {
            if (delUpdateUI != null)
            {
                return;
            }
            delUpdateUI = delAfterSuccess;
            BuyInfoModel.Buy(UpgradeInfos[mCurrentAcceleLevel + 1].AcceleShopInfo.BuyInfo, parent, UpgradeAcceleImmediately, UnlockFail, false);
        }
    }

    public void UpgradeAcceleImmediately(String msg)
    {
        // Only the acceleration level moves, so it can now differ from the max-speed level.
        mCurrentAcceleLevel++;
        PlayerPrefs.SetInt(CAR_CURRENT_ACCELE_LEVEL + mId, mCurrentAcceleLevel);
        if (delUpdateUI != null)
        {
            delUpdateUI(null);
            delUpdateUI = null;
        }
    }

    /// <summary>
    /// Failure only releases the pending callback so a later purchase can start. The callback is
    /// not invoked, and the levels and lock state stay as they were.
    /// </summary>
    private void UnlockFail(GameObject obj)
    {
        if (delUpdateUI != null)
        {
            delUpdateUI = null;
        }
    }
}
