using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 关卡管理: 选中关卡, 考试门票, 关卡解锁
/// </summary>
public class LevelInfoManager
{
    private const string EXAM_BUYED = "ExamBuyed";

    private static int mSelectedLevelId = 0;

    /// <summary>
    /// 所有关卡获得的星星数
    /// </summary>
    public static int StarCount
    {
        get
        {
            int count = 0;
            for (int i = 0; i < LevelInfoData.datas.Length; i++)
            {
                count += LevelInfoData.datas[i].UnlockStars;
            }
            return count;
        }
    }

    public static LevelInfo GetSelectedLevelInfo()
    {
        // an award match races its own level (id 63), made when the match starts
        if (SceneConstant.isAwardRank && RaceGhostManager.currentLevelInfo is LevelInfoMatch)
        {
            return RaceGhostManager.currentLevelInfo;
        }
        return LevelInfoData.datas[mSelectedLevelId];
    }

    public static void SetSelectedLevelInfo(int levelId)
    {
        mSelectedLevelId = levelId;
    }

    public static ChapterInfo GetExamChapter()
    {
        return ChapterInfoData.datas[ChapterInfoData.CHAPTER_EXAM];
    }

    public static ChapterInfo GetChapterInfoById(int chapterId)
    {
        return ChapterInfoData.datas[chapterId];
    }

    public static List<LevelInfo> GetLevelInfosByChapterId(int chapterId)
    {
        return ChapterInfoData.datas[chapterId].LevelInfos;
    }

    /// <summary>
    /// 需要上传的关卡纪录, 没有则为null
    /// </summary>
    public static EntityRecord[] GetNeedUploadRecords()
    {
        List<EntityRecord> records = new List<EntityRecord>();
        for (int i = 0; i < LevelInfoData.datas.Length; i++)
        {
            if (LevelInfoData.datas[i].NeedUploaded())
            {
                records.Add(LevelInfoData.datas[i].GetRecord());
            }
        }
        return records.Count > 0 ? records.ToArray() : null;
    }

    public static void BuyExam(int levelId)
    {
        PlayerPrefs.SetInt(EXAM_BUYED + levelId, 1);
    }

    public static void UseExam(int levelId)
    {
        PlayerPrefs.SetInt(EXAM_BUYED + levelId, 0);
    }

    public static bool IsExamBuyed(int levelId)
    {
        return PlayerPrefs.GetInt(EXAM_BUYED + levelId, 0) == 1;
    }

    public static void UnlockNextLevel(int chapterId)
    {
        ChapterInfoData.datas[chapterId].UnlockNextLevel();
    }
}
