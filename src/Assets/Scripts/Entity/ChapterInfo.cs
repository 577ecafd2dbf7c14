using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 章节信息
/// </summary>
public class ChapterInfo
{
    private const string CHAPTER_UNLOCKED = "ChapterUnlocked";
    private const string CHAPTER_UNLOCK_LEVEL = "ChapterUnlockLevel";

    private int mId;
    private int mNameStringId;
    private int mHintStringId;
    private int mShopInfoId;

    private List<LevelInfo> mLevelInfos;

    private UIEventListener.VoidDelegate delUpdateUI;

    public ChapterInfo(int id, int nameStringId, int hintStringId, int shopInfoId)
    {
        mId = id;
        mNameStringId = nameStringId;
        mHintStringId = hintStringId;
        mShopInfoId = shopInfoId;
    }

    public int Id
    {
        get { return mId; }
    }

    public string NameString
    {
        get { return i18n.GetString(mNameStringId); }
    }

    public string HintString
    {
        get { return i18n.GetString(mHintStringId); }
    }

    /// <summary>
    /// 章节内已解锁的最后一关(0..5), 6 表示全部通过
    /// </summary>
    public int CurrentUnlockLevel
    {
        get { return PlayerPrefs.GetInt(CHAPTER_UNLOCK_LEVEL + mId, 0); }
    }

    public List<LevelInfo> LevelInfos
    {
        get
        {
            if (mLevelInfos == null)
            {
                mLevelInfos = new List<LevelInfo>();
                for (int i = 0; i < LevelInfoData.datas.Length; i++)
                {
                    if (LevelInfoData.datas[i].ChapterId == mId)
                    {
                        mLevelInfos.Add(LevelInfoData.datas[i]);
                    }
                }
            }
            return mLevelInfos;
        }
    }

    public ShopInfo UnlockChapterShopInfo
    {
        get
        {
            ShopInfo shopInfo = ShopInfoData.datas[mShopInfoId];
            shopInfo.BuyInfo.Name = String.Format(i18n.GetString(shopInfo.GoodNameId), NameString);
            shopInfo.BuyInfo.Desc = String.Format(i18n.GetString(shopInfo.HintId), NameString);
            return shopInfo;
        }
    }

    /// <summary>
    /// 购买或达到同号称号后解锁
    /// </summary>
    public bool IsLocked()
    {
        if (PlayerPrefs.GetInt(CHAPTER_UNLOCKED + mId, 0) == 1)
        {
            return false;
        }
        return ArchiveInfoManager.GetCurrentArchivement().Id < mId;
    }

    public void UnlockChapter(AbstractController parent, UIEventListener.VoidDelegate delAfterSuccess)
    {
        if (delUpdateUI != null)
        {
            return;
        }
        delUpdateUI = delAfterSuccess;
        BuyInfoModel.Buy(UnlockChapterShopInfo.BuyInfo, parent, UnlockChapterImmidietly, UnlockFail, false);
    }

    public void UnlockChapterImmidietly(string msg)
    {
        if (msg != null)
        {
            ToastWidget.Toast(GameObject.FindGameObjectWithTag("PanelRoot"), msg);
        }
        PlayerPrefs.SetInt(CHAPTER_UNLOCKED + mId, 1);
        if (delUpdateUI != null)
        {
            delUpdateUI(null);
            delUpdateUI = null;
        }
    }

    public void UnlockNextLevel()
    {
        if (CurrentUnlockLevel < LevelInfos.Count)
        {
            PlayerPrefs.SetInt(CHAPTER_UNLOCK_LEVEL + mId, CurrentUnlockLevel + 1);
        }
    }

    private void UnlockFail(GameObject obj)
    {
        delUpdateUI = null;
    }
}
