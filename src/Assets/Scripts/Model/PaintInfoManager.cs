using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 涂装管理
/// </summary>
public class PaintInfoManager
{
    private const string PAINT_ALL_UNLOCKED = "Paint_All_Unlocked";
    private const int PAINT_COUNT = 4;

    private static PaintInfo[][] mPaints;

    private static UIEventListener.VoidDelegate delUpdateUI;

    /// <summary>
    /// Built on first use with four paints per car. GID = 70001 + carId * 4 + index, so car 2 paint
    /// 3 is 70012, and the range ends at 70064.
    /// </summary>
    private static PaintInfo[][] Paints
    {
        get
        {
            if (mPaints == null)
            {
                mPaints = new PaintInfo[CarInfoData._ID_MAX][];
                for (int i = 0; i < CarInfoData._ID_MAX; i++)
                {
                    mPaints[i] = new PaintInfo[PAINT_COUNT];
                    for (int j = 0; j < PAINT_COUNT; j++)
                    {
                        mPaints[i][j] = new PaintInfo(j, 70001 + i * PAINT_COUNT + j);
                    }
                }
            }
            return mPaints;
        }
    }

    public static PaintInfo[] GetPaintList(int carId)
    {
        return Paints[carId];
    }

    /// <summary>
    /// 由GID取车内涂装序号, 找不到为0
    /// </summary>
    public static int GetPaintIdByGid(int gid)
    {
        // An unknown GID also returns 0, the same value as each car's free paint.
        for (int i = 0; i < Paints.Length; i++)
        {
            for (int j = 0; j < Paints[i].Length; j++)
            {
                if (Paints[i][j].GID == gid)
                {
                    return Paints[i][j].Id;
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// 已解锁的收费涂装GID, 没有则为null
    /// </summary>
    public static int[] GetUnlockedPaints()
    {
        if (!IsAllPaintUnlocked())
        {
            return null;
        }
        List<int> list = new List<int>();
        for (int i = 0; i < Paints.Length; i++)
        {
            // Starts at 1 to skip each car's free paint.
            for (int j = 1; j < Paints[i].Length; j++)
            {
                list.Add(Paints[i][j].GID);
            }
        }
        return list.ToArray();
    }

    public static bool IsAllPaintUnlocked()
    {
        return PlayerPrefs.GetInt(PAINT_ALL_UNLOCKED, 0) == 1;
    }

    public static void UnlockAll(AbstractController parent, UIEventListener.VoidDelegate delAfterSuccess)
    {
        // A purchase is still pending. delUpdateUI is cleared only on success or failure, so
        // further calls are ignored until then.
        if (delUpdateUI != null)
        {
            return;
        }
        delUpdateUI = delAfterSuccess;
        BuyInfoModel.Buy(ShopInfoData.datas[ShopInfoData.SHOP_PAINT_ALL].BuyInfo, parent, UnlockAllImmediately, UnlockFail, false);
    }

    /// <summary>
    /// Also called directly for award unlocks, with a toast message. A pending purchase callback,
    /// if there is one, fires here too.
    /// </summary>
    public static void UnlockAllImmediately(string msg)
    {
        if (msg != null)
        {
            ToastWidget.Toast(GameObject.FindGameObjectWithTag("PanelRoot"), msg);
        }
        PlayerPrefs.SetInt(PAINT_ALL_UNLOCKED, 1);
        if (delUpdateUI != null)
        {
            delUpdateUI(null);
            delUpdateUI = null;
        }
    }

    private static void UnlockFail(GameObject obj)
    {
        delUpdateUI = null;
    }
}
