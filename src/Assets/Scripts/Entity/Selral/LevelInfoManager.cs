using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelInfoManager
{
    public static int StarCount { get { throw new System.NotImplementedException(); } }
    public static LevelInfo GetSelectedLevelInfo() { throw new System.NotImplementedException(); }
    public static void SetSelectedLevelInfo(int levelId) { throw new System.NotImplementedException(); }
    public static ChapterInfo GetExamChapter() { throw new System.NotImplementedException(); }
    public static ChapterInfo GetChapterInfoById(int chapterId) { throw new System.NotImplementedException(); }
    public static List<LevelInfo> GetLevelInfosByChapterId(int chapterId) { throw new System.NotImplementedException(); }
    public static EntityRecord[] GetNeedUploadRecords() { throw new System.NotImplementedException(); }
    public static void BuyExam(int levelId) { throw new System.NotImplementedException(); }
    public static void UseExam(int levelId) { throw new System.NotImplementedException(); }
    public static bool IsExamBuyed(int levelId) { throw new System.NotImplementedException(); }
    public static void UnlockNextLevel(int chapterId) { throw new System.NotImplementedException(); }
}
