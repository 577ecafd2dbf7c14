using System;
using System.Reflection;
using UnityEngine;
using Xunit;

public class SignInTests
{
    // A new run of the game whose last sign-in was daysAgo days ago, up to the menu.
    private static void StartOnDay(int daysAgo, int countSignIn, int loginDayCount)
    {
        EngineHost.Reset();
        // the window shows once a run; a new run starts with it not yet shown
        typeof(MainController).GetField("isShowed", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        // The date is midnight daysAgo days back, written with the current culture's ToString, the
        // same form the sign-in saves.
        GameSettings.SignInDataTime = DateTime.Now.Date.AddDays(-daysAgo).ToString();
        GameSettings.CountSignIn = countSignIn;
        // The running count is kept one ahead of CountSignIn.
        GameSettings.CountSigninContinue = countSignIn + 1;
        GameSettings.LoginDayCount = loginDayCount;
        GameHost.Start();
        Assert.True(EngineHost.RunUntil(() => Application.loadedLevelName == "MainScene", 20));
        GameHost.Wait(0.2f);
    }

    private static string State(int day)
    {
        return EngineHost.FindActive("ItemSignIn" + day + "/imgState").GetComponent<UISprite>().spriteName;
    }

    private static int Reward(int day)
    {
        // The cast drops any fraction left after multiplying.
        return (int)(DailyInfoData.datas[day].AwardCountOrId * WealthLevelData.datas[WealthManager.GetWealthLevel()].multiples);
    }

    [Fact]
    public void SigningInOnANewDayGivesTheMultipliedRewardAndSavesTheDay()
    {
        StartOnDay(1, 2, 5);
        WealthLevel wealth = WealthLevelData.datas[WealthManager.GetWealthLevel()];
        Assert.Equal(string.Format(i18n.GetString(58), wealth.GetWealthName(), wealth.multiples), EngineHost.FindActive("labWealth").GetComponent<UILabel>().text);
        // CountSignIn 2 marks days 0 to 2 as taken, so day 3 is today's.
        Assert.Equal("SignInGetted", State(2));
        Assert.Equal("SignInToday", State(3));
        Assert.Equal("SignInLater", State(4));

        Assert.NotNull(EngineHost.FindActive("checkAutoAlert"));
        GameHost.Click("btnAutoAlert");
        // The toggle stores -1 and hides the check mark.
        Assert.Equal(-1, GameSettings.DailyCheckinAutoAlert);
        Assert.Null(EngineHost.FindActive("checkAutoAlert"));

        // the reward is weighed before it raises the wealth; a wealth level above 1 multiplies it
        GameSettings.AddCountCoin(50000);
        int expected = GameSettings.CountN2O + Reward(3);
        GameHost.Click("btnSignIn");
        Assert.Equal(expected, GameSettings.CountN2O);
        Assert.Equal("SignInGetted", State(3));
        Assert.Equal(DateTime.Now.Date.ToString(), GameSettings.SignInDataTime);
        Assert.Equal(3, GameSettings.CountSignIn);
        Assert.Equal(4, GameSettings.CountSigninContinue);
        // One login day is used: 5 becomes 4.
        Assert.Equal(4, GameSettings.LoginDayCount);

        // after the toast the window closes, and the same day it does not open again
        GameHost.Wait(3);
        Assert.Null(EngineHost.FindActive("ViewSignIn(Clone)"));
        // Regaining focus must not reopen the window the same day.
        EngineHost.SendFocus(true);
        GameHost.Wait(0.1f);
        Assert.Null(EngineHost.FindActive("ViewSignIn(Clone)"));
    }

    [Fact]
    public void TheCloseButtonClosesWithoutSigningIn()
    {
        StartOnDay(1, 2, 5);
        int coins = GameSettings.CountCoin;
        int n2o = GameSettings.CountN2O;
        GameHost.Click("ViewSignIn(Clone)/btnClose");
        GameHost.Wait(1);
        Assert.Null(EngineHost.FindActive("ViewSignIn(Clone)"));
        Assert.Equal(coins, GameSettings.CountCoin);
        Assert.Equal(n2o, GameSettings.CountN2O);
        Assert.Equal(2, GameSettings.CountSignIn);
    }

    [Theory]
    [InlineData(3, 2, 1)] // a missed day starts again at day 1
    [InlineData(1, 6, 8)] // after day 7 comes day 1
    public void TheDayStartsAgainAfterAMissedDayOrDaySeven(int daysAgo, int countSignIn, int continued)
    {
        StartOnDay(daysAgo, countSignIn, 5);
        Assert.Equal("SignInToday", State(0));
        int expected = GameSettings.CountCoin + Reward(0);
        GameHost.Click("btnSignIn");
        Assert.Equal(expected, GameSettings.CountCoin);
        // The day resets to 0. The running count drops to 1 after a missed day, or goes from 6 + 1
        // to 8 after day 7.
        Assert.Equal(0, GameSettings.CountSignIn);
        Assert.Equal(continued, GameSettings.CountSigninContinue);
    }

    [Theory]
    [InlineData(0, 5)] // signed in today
    [InlineData(1, 0)] // no login days left
    public void NoWindowTheSameDayOrWithoutLoginDays(int daysAgo, int loginDayCount)
    {
        StartOnDay(daysAgo, 2, loginDayCount);
        Assert.NotNull(EngineHost.FindActive("MainView"));
        Assert.Null(EngineHost.FindActive("ViewSignIn(Clone)"));
    }
}
