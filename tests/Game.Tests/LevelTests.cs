/*
 * Starts the game to the main menu and enters the level screens through a menu button. The tests
 * then click chapters, levels and exams and check the selected level, the scene flag and the coins
 * spent. Each test sets GameHost.Wait pauses between clicks, so the checks read the state after
 * the screen has reacted.
 */
using System;
using UnityEngine;
using Xunit;

public class LevelTests
{
    // Start-up to the main menu, then one of its buttons (btnOffline: levels, btnExam: exams)
    internal static void OpenFromMainMenu(string button)
    {
        // No server is started here. The host only points the game at the local machine.
        Environment.SetEnvironmentVariable("D2_SERVER_HOST", "127.0.0.1");
        EngineHost.Reset();
        GameHost.Start();
        Assert.True(EngineHost.RunUntil(() => Application.loadedLevelName == "MainScene", 30));
        GameHost.Wait(0.5f);
        GameHost.Click(button);
        GameHost.Wait(0.5f);
        // The half-second waits must be long enough for CommonScene to load.
        Assert.Equal("CommonScene", Application.loadedLevelName);
    }

    [Fact]
    public void LevelClickOpensTheGarageForThatLevel()
    {
        OpenFromMainMenu("btnOffline");
        ChapterInfo chapter = LevelInfoManager.GetChapterInfoById(0);
        string screen = GameHost.Screen();
        Assert.Contains("1 - " + chapter.NameString, screen);
        // The page count after "1/" is the exam chapter's Id, the number of level chapters before
        // it.
        Assert.Contains("1/" + LevelInfoManager.GetExamChapter().Id, screen);
        Assert.Contains(chapter.LevelInfos[0].TrackInfo.TrackName, screen);

        GameHost.Click("ItemLevel0");
        GameHost.Wait(0.5f);
        Assert.Equal(chapter.LevelInfos[0].Id, LevelInfoManager.GetSelectedLevelInfo().Id);
        // SceneLast is 0 when a level is chosen and 2 when an exam is chosen.
        Assert.Equal(0, SceneConstant.SceneLast);
        Assert.Null(EngineHost.FindActive("ViewLevel(Clone)"));
        Assert.NotNull(EngineHost.FindActive("ViewCar(Clone)"));
    }

    [Fact]
    public void ExamTicketBoughtWithCoinsSelectsTheExamLevel()
    {
        OpenFromMainMenu("btnExam");
        LevelInfo exam = LevelInfoManager.GetExamChapter().LevelInfos[0];
        int price = exam.TicketInfo.BuyInfo.Currency;
        // Adding exactly the ticket price makes the purchase affordable whatever the starting
        // coins.
        GameSettings.AddCountCoin(price);
        int coins = GameSettings.CountCoin;
        // The price label is text 177 followed by the price.
        Assert.Contains(i18n.GetString(177) + price, GameHost.Screen());

        GameHost.Click("btnExam");
        GameHost.Wait(0.5f);
        Assert.Equal(coins - price, GameSettings.CountCoin);
        Assert.True(LevelInfoManager.IsExamBuyed(exam.Id));
        Assert.Equal(exam.Id, LevelInfoManager.GetSelectedLevelInfo().Id);
        Assert.Equal(2, SceneConstant.SceneLast);
        Assert.NotNull(EngineHost.FindActive("ViewCar(Clone)"));
    }

    [Fact]
    public void ChapterUnlockWithTooFewCoinsDoesNotUnlock()
    {
        OpenFromMainMenu("btnOffline");
        GameHost.Click("btnNext");
        ChapterInfo chapter = LevelInfoManager.GetChapterInfoById(1);
        Assert.True(chapter.IsLocked());
        int price = chapter.UnlockChapterShopInfo.BuyInfo.Currency;
        // Leaves the player exactly one coin short of the chapter's price.
        GameSettings.SubCountCoin(GameSettings.CountCoin - (price - 1));

        GameHost.Click("btnBuyChapter");
        Assert.True(chapter.IsLocked());
        Assert.Equal(price - 1, GameSettings.CountCoin);
        // Without enough coins the click opens the buy dialog, and the chapter stays locked.
        Assert.NotNull(EngineHost.FindActive("DialogBuy(Clone)"));
        GameHost.Click("btnCancel");
        Assert.Null(EngineHost.FindActive("DialogBuy(Clone)"));
        Assert.True(chapter.IsLocked());
        Assert.NotNull(EngineHost.FindActive("ItemChapter(Clone)/panLock"));
    }

    [Fact]
    public void PagingStaysWithinTheChapters()
    {
        OpenFromMainMenu("btnOffline");
        // The last page index is the exam chapter Id minus 1. For example, an exam Id of 10 gives
        // pages 0 to 9, shown as "10/10".
        int last = LevelInfoManager.GetExamChapter().Id - 1;
        Assert.Null(EngineHost.FindActive("btnPrev"));
        for (int i = 0; i < last; i++)
        {
            GameHost.Click("btnNext");
        }
        Assert.Equal(last, GameSettings.IndexLevelPage);
        Assert.Contains((last + 1) + "/" + (last + 1), GameHost.Screen());
        Assert.Null(EngineHost.FindActive("btnNext"));
        // Paging forward at the last page stays there, and paging back at page 0 stays at 0.
        GameSettings.AddIndexLevelPage();
        Assert.Equal(last, GameSettings.IndexLevelPage);

        GameSettings.IndexLevelPage = 0;
        GameSettings.SubIndexLevelPage();
        Assert.Equal(0, GameSettings.IndexLevelPage);
    }
}
