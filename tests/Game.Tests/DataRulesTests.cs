/*
 * Each test resets the engine and works on the static tables and managers directly, with no screen
 * involved. It then checks the rule through the managers' own getters, so a test sees only the
 * save it has just built.
 */
using UnityEngine;
using Xunit;

// Rules of the data tables and managers: archives and chapters, levels and records, paints, packs, wealth.
// Buying cars, upgrades, chapters and exam tickets with coins: GarageTests, ShopTests, LevelTests, RaceResultTests.
public class DataRulesTests
{
    [Fact]
    public void ArchiveComesFromSkillPointsOrExamsAndUnlocksItsChapter()
    {
        EngineHost.Reset();
        // A fresh save starts at archive row 0 with only chapter 0 open.
        Assert.Same(ArchiveInfoData.datas[0], ArchiveInfoManager.GetCurrentArchivement());
        Assert.False(ChapterInfoData.datas[0].IsLocked());
        Assert.True(ChapterInfoData.datas[1].IsLocked());

        // One point short of row 1's threshold keeps the archive at 0. The last point reaches row
        // 1.
        ArchiveInfoManager.AddSkillPoint(ArchiveInfoData.datas[1].SkillPoint - 1);
        Assert.Equal(0, ArchiveInfoManager.GetCurrentArchivement().Id);
        ArchiveInfoManager.AddSkillPoint(1);
        Assert.Equal(1, ArchiveInfoManager.GetCurrentArchivement().Id);
        Assert.False(ChapterInfoData.datas[1].IsLocked());
        // Archive 1 opens chapter 1, but chapter 2 stays locked.
        Assert.True(ChapterInfoData.datas[2].IsLocked());

        // exam L-4 gives rank 4 at once, whatever the skill points
        ArchiveInfoData.datas[4].ObtainByExam();
        Assert.Equal(4, ArchiveInfoManager.GetCurrentArchivement().Id);
        // PassCount counts the exams that have been passed.
        Assert.Equal(1, ArchiveInfoManager.PassCount);
        Assert.False(ChapterInfoData.datas[4].IsLocked());
        Assert.True(ChapterInfoData.datas[5].IsLocked());
        // The archive computed from skill points alone stays at 1, apart from the rank that the
        // exam gave.
        Assert.Equal(1, ArchiveInfoManager.GetArchivementBySkillPoint(ArchiveInfoManager.SkillPoint).Id);

        // Skill points past row 6's threshold lift the current archive above the exam's 4.
        ArchiveInfoManager.AddSkillPoint(ArchiveInfoData.datas[6].SkillPoint);
        Assert.Equal(6, ArchiveInfoManager.GetCurrentArchivement().Id);
        // An Id of 99 gives archive 9.
        Assert.Equal(9, ArchiveInfoManager.GetArchivementById(99).Id);
        Assert.Equal(0, LevelInfoData.datas[LevelInfoData.EXAM_FIRST_ID + 3].CurrentMostSkillPoint);

        // a chapter above the rank opens when unlocked at once
        Assert.True(ChapterInfoData.datas[8].IsLocked());
        ChapterInfoData.datas[8].UnlockChapterImmidietly(null);
        Assert.False(ChapterInfoData.datas[8].IsLocked());
    }

    [Fact]
    public void NextLevelUnlocksUpToTheChapterEndAndStarsAddUp()
    {
        EngineHost.Reset();
        ChapterInfo chapter = LevelInfoManager.GetChapterInfoById(2);
        Assert.Equal(0, chapter.CurrentUnlockLevel);
        for (int i = 0; i < 8; i++)
        {
            // Eight unlocks are asked for, but the chapter stops at level 6 and the next chapter
            // is not touched.
            LevelInfoManager.UnlockNextLevel(2);
        }
        Assert.Equal(6, chapter.CurrentUnlockLevel);
        Assert.Equal(0, LevelInfoManager.GetChapterInfoById(3).CurrentUnlockLevel);

        LevelInfo level = LevelInfoManager.GetLevelInfosByChapterId(2)[4];
        int before = LevelInfoManager.StarCount;
        int had = level.UnlockStars;
        level.UnlockStars = 3;
        // StarCount follows each level's stars. Setting 3 adds 3 minus whatever the level held
        // before.
        Assert.Equal(before + 3 - had, LevelInfoManager.StarCount);
    }

    [Fact]
    public void OnlyRecordsMarkedForUploadAreSent()
    {
        EngineHost.Reset();
        // When no record is waiting, the result is null, not an empty array.
        Assert.Null(LevelInfoManager.GetNeedUploadRecords());
        LevelInfo level = LevelInfoData.datas[7];
        // A record waits for upload while "LV_Upload" plus the level GID is 1 in PlayerPrefs.
        PlayerPrefs.SetInt("LV_Upload" + level.GID, 1);
        EntityRecord[] records = LevelInfoManager.GetNeedUploadRecords();
        Assert.Single(records);
        Assert.Equal(level.GID, records[0].levelId);

        ResponseRecordUpdate response = new ResponseRecordUpdate();
        response.status = 0;
        // Status 0 counts as success and clears the mark, so the same record is not sent again.
        LevelInfo.UploadSuccess(records[0], response);
        Assert.Null(LevelInfoManager.GetNeedUploadRecords());
    }

    [Fact]
    public void PaintsAreLockedUntilAllAreBought()
    {
        EngineHost.Reset();
        PaintInfo[] paints = PaintInfoManager.GetPaintList(2);
        Assert.False(paints[0].IsLocked);
        Assert.True(paints[1].IsLocked);
        Assert.False(PaintInfoManager.IsAllPaintUnlocked());
        // GetUnlockedPaints gives null while nothing has been bought.
        Assert.Null(PaintInfoManager.GetUnlockedPaints());

        bool updated = false;
        // The coins added equal the price of shop row 52, so the purchase is affordable.
        GameSettings.AddCountCoin(ShopInfoData.datas[52].BuyInfo.Currency);
        PaintInfoManager.UnlockAll(null, delegate { updated = true; });
        // The callback has already run by the time UnlockAll returns.
        Assert.True(updated);
        Assert.True(PaintInfoManager.IsAllPaintUnlocked());
        Assert.False(paints[3].IsLocked);
        Assert.Contains(paints[3].GID, PaintInfoManager.GetUnlockedPaints());
        // GetPaintIdByGid gives the paint's index within that car's list.
        Assert.Equal(3, PaintInfoManager.GetPaintIdByGid(paints[3].GID));
    }

    [Fact]
    public void SuitedPackIsTheSmallestThatCoversTheCostElseTheLargest()
    {
        string coin = ShopInfoManager.ShopType.SHOP_COIN.ToString();
        ShopInfo small = ShopInfoManager.GetSuitedShopInfo(coin, 1);
        // Asking for one more than the smallest pack holds gives the next pack that covers it.
        ShopInfo covering = ShopInfoManager.GetSuitedShopInfo(coin, small.GoodAmountOrId + 1);
        ShopInfo largest = ShopInfoManager.GetSuitedShopInfo(coin, int.MaxValue);
        Assert.True(covering.GoodAmountOrId > small.GoodAmountOrId);
        foreach (ShopInfo info in ShopInfoData.datas)
        {
            if (info.ShopType == coin)
            {
                Assert.True(info.GoodAmountOrId <= largest.GoodAmountOrId);
                // No coin pack lies strictly between small and covering, so covering is the
                // smallest pack large enough.
                Assert.False(info.GoodAmountOrId > small.GoodAmountOrId && info.GoodAmountOrId < covering.GoodAmountOrId);
            }
        }
        Assert.Equal("SHOP_N2O", ShopInfoManager.GetSuitedShopInfo("SHOP_N2O", 20).ShopType);
    }

    [Fact]
    public void WealthCountsN2OAboveACoinAndGivesTheHighestLevelReached()
    {
        EngineHost.Reset();
        // Wealth holds the value from the last UpdateWealth, so that call comes before each read.
        WealthManager.UpdateWealth();
        int wealth = WealthManager.Wealth;
        GameSettings.AddCountCoin(1000);
        GameSettings.AddCountN2O(1);
        WealthManager.UpdateWealth();
        // A gain of more than 1001 shows that one N2O counts for more than one coin.
        Assert.True(WealthManager.Wealth > wealth + 1000);

        GameSettings.AddCountCoin(WealthLevelData.datas[9].MinWealth);
        Assert.Equal(9, WealthManager.GetWealthLevel());
    }
}
