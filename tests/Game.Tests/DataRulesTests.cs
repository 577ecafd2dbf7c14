using UnityEngine;
using Xunit;

// Rules of the data tables and managers (issue 3): archives, chapters, exams, levels, paints, shop, wealth, cars.
public class DataRulesTests
{
    private static string paid;

    private static void Paid(string msg)
    {
        paid = msg;
    }

    private static void BuyWithCoins(BuyInfo info)
    {
        paid = null;
        GameSettings.AddCountCoin(info.Currency);
        int coins = GameSettings.CountCoin;
        BuyInfoModel.Buy(info, null, Paid, null, false);
        Assert.NotNull(paid);
        Assert.Equal(coins - info.Currency, GameSettings.CountCoin);
    }

    [Fact]
    public void ArchiveComesFromSkillPointsOrExamsAndUnlocksItsChapter()
    {
        EngineHost.Reset();
        Assert.Same(ArchiveInfoData.datas[0], ArchiveInfoManager.GetCurrentArchivement());
        Assert.False(ChapterInfoData.datas[0].IsLocked());
        Assert.True(ChapterInfoData.datas[1].IsLocked());

        ArchiveInfoManager.AddSkillPoint(ArchiveInfoData.datas[1].SkillPoint - 1);
        Assert.Equal(0, ArchiveInfoManager.GetCurrentArchivement().Id);
        ArchiveInfoManager.AddSkillPoint(1);
        Assert.Equal(1, ArchiveInfoManager.GetCurrentArchivement().Id);
        Assert.False(ChapterInfoData.datas[1].IsLocked());
        Assert.True(ChapterInfoData.datas[2].IsLocked());

        // exam L-4 gives rank 4 at once, whatever the skill points
        ArchiveInfoData.datas[4].ObtainByExam();
        Assert.Equal(4, ArchiveInfoManager.GetCurrentArchivement().Id);
        Assert.Equal(1, ArchiveInfoManager.PassCount);
        Assert.False(ChapterInfoData.datas[4].IsLocked());
        Assert.True(ChapterInfoData.datas[5].IsLocked());
        Assert.Equal(1, ArchiveInfoManager.GetArchivementBySkillPoint(ArchiveInfoManager.SkillPoint).Id);

        ArchiveInfoManager.AddSkillPoint(ArchiveInfoData.datas[6].SkillPoint);
        Assert.Equal(6, ArchiveInfoManager.GetCurrentArchivement().Id);
        Assert.Equal(9, ArchiveInfoManager.GetArchivementById(99).Id);
        Assert.Equal(0, LevelInfoData.datas[LevelInfoData.EXAM_FIRST_ID + 3].CurrentMostSkillPoint);
    }

    [Fact]
    public void ChapterIsBoughtWithCoinsOrUnlockedAtOnce()
    {
        EngineHost.Reset();
        ChapterInfo chapter = ChapterInfoData.datas[3];
        Assert.True(chapter.IsLocked());
        bool updated = false;
        GameSettings.AddCountCoin(chapter.UnlockChapterShopInfo.BuyInfo.Currency);
        int coins = GameSettings.CountCoin;
        chapter.UnlockChapter(null, delegate { updated = true; });
        Assert.True(updated);
        Assert.False(chapter.IsLocked());
        Assert.Equal(coins - chapter.UnlockChapterShopInfo.BuyInfo.Currency, GameSettings.CountCoin);

        // not enough coins: stays locked, the suggested pack covers the lack
        ChapterInfo next = ChapterInfoData.datas[8];
        Assert.True(next.IsLocked());
        ShopInfo pack = ShopInfoManager.GetSuitedShopInfo(ShopInfoManager.ShopType.SHOP_COIN.ToString(), next.UnlockChapterShopInfo.BuyInfo.Currency);
        Assert.True(pack.GoodAmountOrId >= next.UnlockChapterShopInfo.BuyInfo.Currency);

        next.UnlockChapterImmidietly(null);
        Assert.False(next.IsLocked());
    }

    [Fact]
    public void ExamTicketIsBoughtThenUsed()
    {
        EngineHost.Reset();
        LevelInfo exam = LevelInfoManager.GetExamChapter().LevelInfos[1];
        Assert.Equal(9, exam.ChapterId);
        Assert.False(LevelInfoManager.IsExamBuyed(exam.Id));
        BuyInfo ticket = exam.TicketInfo.BuyInfo;
        Assert.Contains(ArchiveInfoData.datas[2].ArchiveName, ticket.Name);
        BuyWithCoins(ticket);
        LevelInfoManager.BuyExam(exam.Id);
        Assert.True(LevelInfoManager.IsExamBuyed(exam.Id));
        LevelInfoManager.UseExam(exam.Id);
        Assert.False(LevelInfoManager.IsExamBuyed(exam.Id));
    }

    [Fact]
    public void NextLevelUnlocksUpToTheChapterEndAndStarsAddUp()
    {
        EngineHost.Reset();
        ChapterInfo chapter = LevelInfoManager.GetChapterInfoById(2);
        Assert.Equal(0, chapter.CurrentUnlockLevel);
        for (int i = 0; i < 8; i++)
        {
            LevelInfoManager.UnlockNextLevel(2);
        }
        Assert.Equal(6, chapter.CurrentUnlockLevel);
        Assert.Equal(0, LevelInfoManager.GetChapterInfoById(3).CurrentUnlockLevel);

        LevelInfo level = LevelInfoManager.GetLevelInfosByChapterId(2)[4];
        int before = LevelInfoManager.StarCount;
        int had = level.UnlockStars;
        level.UnlockStars = 3;
        Assert.Equal(before + 3 - had, LevelInfoManager.StarCount);
    }

    [Fact]
    public void OnlyRecordsMarkedForUploadAreSent()
    {
        EngineHost.Reset();
        Assert.Null(LevelInfoManager.GetNeedUploadRecords());
        LevelInfo level = LevelInfoData.datas[7];
        PlayerPrefs.SetInt("LV_Upload" + level.GID, 1);
        EntityRecord[] records = LevelInfoManager.GetNeedUploadRecords();
        Assert.Single(records);
        Assert.Equal(level.GID, records[0].levelId);

        ResponseRecordUpdate response = new ResponseRecordUpdate();
        response.status = 0;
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
        Assert.Null(PaintInfoManager.GetUnlockedPaints());

        bool updated = false;
        GameSettings.AddCountCoin(ShopInfoData.datas[52].BuyInfo.Currency);
        PaintInfoManager.UnlockAll(null, delegate { updated = true; });
        Assert.True(updated);
        Assert.True(PaintInfoManager.IsAllPaintUnlocked());
        Assert.False(paints[3].IsLocked);
        Assert.Contains(paints[3].GID, PaintInfoManager.GetUnlockedPaints());
        Assert.Equal(3, PaintInfoManager.GetPaintIdByGid(paints[3].GID));
    }

    [Fact]
    public void SuitedPackIsTheSmallestThatCoversTheCostElseTheLargest()
    {
        string coin = ShopInfoManager.ShopType.SHOP_COIN.ToString();
        ShopInfo small = ShopInfoManager.GetSuitedShopInfo(coin, 1);
        ShopInfo covering = ShopInfoManager.GetSuitedShopInfo(coin, small.GoodAmountOrId + 1);
        ShopInfo largest = ShopInfoManager.GetSuitedShopInfo(coin, int.MaxValue);
        Assert.True(covering.GoodAmountOrId > small.GoodAmountOrId);
        foreach (ShopInfo info in ShopInfoData.datas)
        {
            if (info.ShopType == coin)
            {
                Assert.True(info.GoodAmountOrId <= largest.GoodAmountOrId);
                Assert.False(info.GoodAmountOrId > small.GoodAmountOrId && info.GoodAmountOrId < covering.GoodAmountOrId);
            }
        }
        Assert.Equal("SHOP_N2O", ShopInfoManager.GetSuitedShopInfo("SHOP_N2O", 20).ShopType);
    }

    [Fact]
    public void WealthLevelRaisesTheSignInReward()
    {
        EngineHost.Reset();
        WealthManager.UpdateWealth();
        int wealth = WealthManager.Wealth;
        GameSettings.AddCountCoin(1000);
        GameSettings.AddCountN2O(1);
        WealthManager.UpdateWealth();
        Assert.True(WealthManager.Wealth > wealth + 1000);

        GameSettings.AddCountCoin(WealthLevelData.datas[9].MinWealth);
        Assert.Equal(9, WealthManager.GetWealthLevel());
        int coins = GameSettings.CountCoin;
        DailyInfoData.datas[0].Obtain();
        Assert.Equal(coins + (int)(DailyInfoData.datas[0].AwardCountOrId * WealthLevelData.datas[9].multiples), GameSettings.CountCoin);
    }

    [Fact]
    public void CarIsUnlockedAndUpgradedWithCoins()
    {
        EngineHost.Reset();
        // a fresh CarInfo reads its state from the reset PlayerPrefs
        CarInfo car = new CarInfo(CarInfoData.CAR_MSRT, 30005, 397, 2, "V04", 11, 27);
        Assert.True(car.IsLocked);
        Assert.Equal(ClassInfoData.datas[2], car.ClassType);
        Assert.Equal((int)PharseType.enumPharseType.coin_pharse, car.BuyShopInfo.PharseType.Id);
        GameSettings.AddCountCoin(car.BuyShopInfo.BuyInfo.Currency);
        int coins = GameSettings.CountCoin;
        car.UnlockCar(null, null);
        Assert.False(car.IsLocked);
        Assert.Equal(coins - car.BuyShopInfo.BuyInfo.Currency, GameSettings.CountCoin);

        int speed = car.CurrentMaxSpeed;
        for (int level = 1; level <= 5; level++)
        {
            int price = car.UpgradeCarCurrency;
            GameSettings.AddCountCoin(price);
            coins = GameSettings.CountCoin;
            car.UpgradeCar(null, null);
            Assert.Equal(level, car.CurrentMaxSpeedLevel);
            Assert.Equal(level, car.CurrentAcceleLevel);
            Assert.Equal(coins - price, GameSettings.CountCoin);
        }
        Assert.True(car.CurrentMaxSpeed > speed);
        Assert.Equal(car.MaxMaxSpeed, car.CurrentMaxSpeed);
        Assert.Equal(-1, car.UpgradeCarCurrency);
    }
}
