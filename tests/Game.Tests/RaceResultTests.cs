/*
 * Races levels through the game host and checks the result screen, rewards, stars, fail counts and
 * unlocks that follow. Begin resets the engine, starts the game and waits for MainScene. Race
 * selects a level, goes through RestartGame and Loading into Race, and ends the race with a
 * "finish" command that Outcome builds from the wanted totals. Tests that race one level several
 * times read the LevelInfo returned by an earlier race, so each step builds on the saved state of
 * the one before.
 */
using System;
using System.Globalization;
using UnityEngine;
using Xunit;

// LevelInfoData keeps its levels in memory between tests: each test races levels of its own.
public class RaceResultTests
{
    private static void Begin()
    {
        // Set before the engine is reset and the game started, so the new run is pointed at the
        // online test host.
        Environment.SetEnvironmentVariable("D2_SERVER_HOST", OnlineTests.SERVER_HOST);
        EngineHost.Reset();
        GameHost.Start();
        // Fails the test if MainScene has not loaded within RunUntil's limit of 30.
        Assert.True(EngineHost.RunUntil(() => Application.loadedLevelName == "MainScene", 30));
        GameHost.Wait(0.5f);
    }

    // "finish" words: the player's and the rivals' totals, each split into the level's laps (0: no lap done)
    private static string Outcome(LevelInfo level, params float[] totals)
    {
        // With no totals the outcome stays empty and the command is just "finish".
        string outcome = string.Empty;
        foreach (float total in totals)
        {
            // Each lap gets an equal share of the total, written with invariant culture so the
            // decimal point is '.' on any machine; e.g. 90 on a 3-lap level gives "30/1/0".
            string lap = (total / level.RoundAmount).ToString(CultureInfo.InvariantCulture) + "/1/0";
            string laps = lap;
            // The lap text is repeated RoundAmount - 1 more times, comma-joined: 90 on 3 laps
            // gives "30/1/0,30/1/0,30/1/0".
            for (int i = 1; i < level.RoundAmount; i++)
                laps += "," + lap;
            // Each racer is prefixed with a space; a total of 0 or less becomes "0". E.g. totals 0
            // and 90 on 3 laps give " 0 30/1/0,30/1/0,30/1/0".
            outcome += " " + (total > 0 ? laps : "0");
        }
        return outcome;
    }

    // The race again through the RestartGame scene, the loading screen's click and the host's finish
    private static LevelInfo Race(int levelId, params float[] totals)
    {
        // The selection and the ghost manager's level are set before RestartGame loads, so the
        // race starts on this level.
        LevelInfoManager.SetSelectedLevelInfo(levelId);
        LevelInfo level = LevelInfoManager.GetSelectedLevelInfo();
        RaceGhostManager.currentLevelInfo = level;
        Application.LoadLevel("RestartGame");
        Assert.True(EngineHost.RunUntil(() => Application.loadedLevelName == "Loading", 5));
        GameHost.Wait(1);
        // Clicking the loading screen's container starts the race scene.
        GameHost.Click("container");
        Assert.True(EngineHost.RunUntil(() => Application.loadedLevelName == "Race", 5));
        GameHost.Execute("finish" + Outcome(level, totals));
        // The wait gives the result screen time to appear before callers read it.
        GameHost.Wait(6);
        // Callers read stars, fail counts and record times from the returned level.
        return level;
    }

    [Fact]
    public void WonRaceFromTheGarageGivesStarsRewardsAndTheNextLevel()
    {
        Begin();
        GameHost.Click("btnOffline");
        GameHost.Wait(0.5f);
        // Offline mode, the first level and the main button lead to the loading screen for that
        // level.
        GameHost.Click("ItemLevel0");
        GameHost.Wait(0.5f);
        GameHost.Click("btnMain");
        GameHost.Wait(1);
        LevelInfo level = LevelInfoManager.GetSelectedLevelInfo();
        // The loading screen text shows the track name, the first-pass coin reward and text 111.
        string loading = GameHost.Screen();
        Assert.Contains("[Loading]", loading);
        Assert.Contains(level.TrackInfo.TrackName, loading);
        Assert.Contains("+" + level.FirstPassRewardCoin, loading);
        Assert.Contains(i18n.GetString(111), loading);
        // Snapshots taken before the race, so the asserts below can add up the rewards.
        int coins = GameSettings.CountCoin;
        int skill = ArchiveInfoManager.SkillPoint;

        GameHost.Click("container");
        GameHost.Wait(0.5f);
        // The player's 50 beats all five rivals (64 to 72), so the player is first.
        GameHost.Execute("finish" + Outcome(level, 50, 64, 66, 68, 70, 72));
        GameHost.Wait(6);
        string result = GameHost.Screen();
        // Text 143 formatted with place 1 and the player's time of 50.
        Assert.Contains(string.Format(i18n.GetString(143), 1, Utils.ConvertTime2String(50)), result);
        Assert.Contains("labelPlayerNames5: " + AIInfoManager.GetAIInfosByLevelId(0)[4].Name, result);
        Assert.Equal(3, level.UnlockStars);
        // A first win here pays the first-pass reward, StarRewardCoin[0] and the record reward
        // together.
        Assert.Equal(coins + level.FirstPassRewardCoin + level.StarRewardCoin[0] + level.RecordRewardCoin, GameSettings.CountCoin);
        Assert.Equal(skill + level.FirstPassRewardSkilPoint + level.StarRewardSkillPoint[0] + level.RecordRewardSkillPoint, ArchiveInfoManager.SkillPoint);
        // Winning level 0 moves chapter 0's unlock to level 1.
        Assert.Equal(1, ChapterInfoData.datas[0].CurrentUnlockLevel);
        Assert.True(level.NeedUploaded());
        // the back key leaves the result screen as it is
        EngineHost.FindActive("UI Root (2D)").GetComponent<NewResultController>().Back(null);

        // The benefit panel lists the first pass in widget 0 and the new record in widget 2.
        GameHost.Click("btnShowBenefit");
        GameHost.Wait(6);
        string benefits = GameHost.Screen();
        Assert.Contains(i18n.GetString(145), benefits);
        Assert.Contains("widgetBenefit0/spriteFirstPass: [TextFirstPass]", benefits);
        Assert.Contains("widgetBenefit2/spriteNewRecord: [TextNewRecord]", benefits);
        GameHost.Click("btnContinue");
        GameHost.Wait(0.5f);
        Assert.NotNull(EngineHost.FindActive("ViewLevel(Clone)"));
    }

    [Fact]
    public void WinnersByPositionTimeLimitAndDuel()
    {
        Begin();
        // position race: the first three win, the place gives the stars
        LevelInfo level = Race(2, 100, 90, 91, 92);
        // With 100 against 90, 91 and 92 the player is fourth: no stars and one failure.
        Assert.Equal(0, level.UnlockStars);
        Assert.Equal(1, level.FailTimes);
        // With one rival fewer the player is third, which earns 1 star.
        Race(2, 100, 90, 91);
        Assert.Equal(1, level.UnlockStars);

        // time limit: past the last limit fails, under the first gives 3 stars
        level = Race(1, 181);
        // A total of 181 is over the limit; the time label shows text 136 and the race counts as a
        // failure.
        Assert.Contains("labelTime: " + i18n.GetString(136), GameHost.Screen());
        Assert.Equal(1, level.FailTimes);
        int n2o = GameSettings.CountN2O;
        // On the failed result, btnVideo adds 3 N2O; after the 3-star win below it adds 200 coins
        // instead.
        GameHost.Click("btnVideo");
        Assert.Equal(n2o + 3, GameSettings.CountN2O);
        Race(1, 159);
        Assert.Equal(3, level.UnlockStars);
        int coins = GameSettings.CountCoin;
        GameHost.Click("btnVideo");
        Assert.Equal(coins + 200, GameSettings.CountCoin);

        // duel: the first two win, if they finish
        level = Race(3, 100, 90, 120, 130);
        // On level 3 the player's 100 is second behind 90, which gives 2 stars.
        Assert.Equal(2, level.UnlockStars);
        // On level 9 the player's 100 is third, behind 90 and 95, so there are no stars and one
        // failure.
        level = Race(9, 100, 90, 95, 130);
        Assert.Equal(0, level.UnlockStars);
        Assert.Equal(1, level.FailTimes);
    }

    [Fact]
    public void RepeatedWinGivesNoFirstPassAndARecordOnlyWhenFaster()
    {
        Begin();
        // The first win on level 5 sets the record at 150 and pays the first-pass reward, so coins
        // are counted after it.
        LevelInfo level = Race(5, 150, 160);
        int coins = GameSettings.CountCoin;
        // A slower repeat (155) pays the star coins but no record reward.
        Race(5, 155, 160);
        Assert.Equal(coins + level.StarRewardCoin[0], GameSettings.CountCoin);
        Race(5, 140, 160);
        // Faster at 140: another star reward plus the record reward, and the record time is 140 to
        // 2 decimal places.
        Assert.Equal(coins + 2 * level.StarRewardCoin[0] + level.RecordRewardCoin, GameSettings.CountCoin);
        Assert.Equal(140, level.RecordTime, 2);
    }

    [Fact]
    public void FailedExamThenRetryBuysTheTicketAgain()
    {
        Begin();
        LevelInfo exam = LevelInfoManager.GetExamChapter().LevelInfos[0];
        // The ticket is bought first; losing with 100 against 90 uses it up.
        LevelInfoManager.BuyExam(exam.Id);
        Race(exam.Id, 100, 90);
        string lost = GameHost.Screen();
        Assert.Contains("imgPass: [TextFAIL]", lost);
        Assert.DoesNotContain("[TextNewRecord]", lost);
        Assert.DoesNotContain("[TextFirstPass]", lost);
        Assert.False(LevelInfoManager.IsExamBuyed(exam.Id));

        // too few coins for a new ticket: the pack offer, then the billing stand-in's failure
        GameHost.Click("btnRetry");
        // Without coins for a new ticket, retry opens DialogBuy; confirming shows text 504 and
        // cancel closes it.
        Assert.NotNull(EngineHost.FindActive("DialogBuy(Clone)"));
        GameHost.Click("btnConfirm");
        Assert.Contains(i18n.GetString(504), GameHost.Screen());
        GameHost.Click("btnCancel");

        int price = exam.TicketInfo.BuyInfo.Currency;
        // Adding the ticket price lets the next retry pay for the ticket.
        GameSettings.AddCountCoin(price);
        int coins = GameSettings.CountCoin;
        GameHost.Click("btnRetry");
        GameHost.Wait(0.5f);
        Assert.Equal(coins - price, GameSettings.CountCoin);
        Assert.True(LevelInfoManager.IsExamBuyed(exam.Id));
        // The result UI root is gone because the retry left the result screen for the race.
        Assert.Null(EngineHost.FindActive("UI Root (2D)"));
        // a mistyped outcome leaves the race running for the next one
        Assert.Throws<FormatException>(() => GameHost.Execute("finish 30,3l 32,33"));
        // A well-formed outcome after the bad one still ends the exam as failed.
        GameHost.Execute("finish" + Outcome(exam, 100, 90));
        GameHost.Wait(6);
        Assert.Contains("imgPass: [TextFAIL]", GameHost.Screen());
    }

    [Fact]
    public void SecondFailureInARowSuggestsACarNotBought()
    {
        Begin();
        // A total of 0 means no lap done, so the player loses; the first loss shows no suggestion.
        Race(12, 0, 90, 91, 92);
        Assert.DoesNotContain("labelSuggestTitle", GameHost.Screen());
        // The second loss in a row shows the suggestion panel with a car title and its coin price.
        Race(12, 0, 90, 91, 92);
        string screen = GameHost.Screen();
        Assert.Contains("panelSuggest/labelSuggestTitle: Driving", screen);
        Assert.Contains("labelSuggestCoins: x", screen);
    }

    [Fact]
    public void WinOnALevelEndingIn6AsksForARatingUntilRated()
    {
        Begin();
        // A win on level 6 opens DialogRate; confirming pays 10000 coins and 10 N2O and closes it.
        Race(6, 100, 110);
        int coins = GameSettings.CountCoin;
        int n2o = GameSettings.CountN2O;
        GameHost.Click("DialogRate(Clone)/btnConfirm");
        Assert.Equal(coins + 10000, GameSettings.CountCoin);
        Assert.Equal(n2o + 10, GameSettings.CountN2O);
        Assert.Null(EngineHost.FindActive("DialogRate(Clone)"));
        // Level 16 also ends in 6, but once the game is rated no dialog opens.
        Race(16, 100, 110);
        Assert.Null(EngineHost.FindActive("DialogRate(Clone)"));
    }
}
