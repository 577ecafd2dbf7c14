/*
 * Checks rules shared by the whole game: the trial expiry measured from the stored first launch,
 * time formatting, the two string tables, and the first-launch settings. It also covers coin
 * subtraction. The locale is process-wide, so the language test saves it and restores it in a
 * finally block.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class FrameworkRulesTests
{
    // PreloadController stores the first launch time so
    private static string LaunchSecondsAgo(double seconds)
    {
        // The result is the current time as seconds since DateTime's zero, minus the offset,
        // written as a string. For example, an offset of 86400 gives a launch one day ago.
        return (new TimeSpan(DateTime.Now.Ticks).TotalSeconds - seconds).ToString();
    }

    [Fact]
    public void ExpiryHoldsFromTheFirstLaunchForTheTrialPeriodOnly()
    {
        EngineHost.Reset();
        Assert.False(Constant.IsDeadTime()); // first launch, nothing stored yet

        // One day inside the trial still runs. One day past it is expired.
        GameSettings.FirstLaunchTime = LaunchSecondsAgo((Constant.TRIAL_DAYS - 1) * 86400.0);
        Assert.False(Constant.IsDeadTime());

        GameSettings.FirstLaunchTime = LaunchSecondsAgo((Constant.TRIAL_DAYS + 1) * 86400.0);
        Assert.True(Constant.IsDeadTime());
        // a launch time that cannot be read or lies ahead does not pass the check
        GameSettings.FirstLaunchTime = "never";
        Assert.True(Constant.IsDeadTime());
        // A negative offset puts the launch one day in the future.
        GameSettings.FirstLaunchTime = LaunchSecondsAgo(-86400.0);
        Assert.True(Constant.IsDeadTime());
        GameSettings.FirstLaunchTime = "NaN";
        Assert.True(Constant.IsDeadTime());
    }

    [Fact]
    public void TimesShowAsMinutesSecondsAndHundredths()
    {
        // 83.456 seconds is 1 minute and 23.456 seconds, shown rounded to hundredths as 01:23.46.
        Assert.Equal("01:23.46", Utils.ConvertTime2String(83.456f));
        Assert.Equal("10:00.50", Utils.ConvertTime2String(600.5f));
        Assert.Equal("--:--.--", Utils.ConvertTime2String(-1)); // a racer that did not finish
    }

    [Fact]
    public void BothLanguagesGiveEveryTextTheSamePlaceholders()
    {
        EngineHost.Reset();
        Dictionary<int, string> english = Table("en");
        Dictionary<int, string> chinese = Table("zh");
        // Both tables must define exactly the same ids.
        Assert.Equal(english.Keys, chinese.Keys);
        foreach (int id in english.Keys)
        {
            // Placeholders are compared as sorted, de-duplicated lists, so their order and repeats
            // within a text do not matter.
            Assert.True(Placeholders(english[id]) == Placeholders(chinese[id]), "placeholders of " + id);
        }

        // i18n follows the locale; the texts take what their callers format
        string locale = Environment.GetEnvironmentVariable("LC_ALL");
        try
        {
            foreach (string language in new string[] { "en_US.UTF-8", "zh_CN.UTF-8" })
            {
                Environment.SetEnvironmentVariable("LC_ALL", language);
                // Only a locale starting with "zh" selects Chinese.
                Assert.Equal(language.StartsWith("zh"), i18n.CurrentLanguage == (int)LanguageManager.Language.CHINESE);
                Assert.Contains("300", string.Format(i18n.GetString(46), 300));
                Assert.Contains("01:23.46", string.Format(i18n.GetString(137), "01:23.46"));
                Assert.Contains("5000", string.Format(i18n.GetString(499), "car", 5000));
            }
            // After the loop the locale is still Chinese, so text 46 comes from the Chinese table.
            Assert.Equal(chinese[46], i18n.GetString(46));
        }
        finally
        {
            Environment.SetEnvironmentVariable("LC_ALL", locale);
        }
    }

    [Fact]
    public void FirstLaunchSettingsLetTheGameStart()
    {
        EngineHost.Reset();
        // A first launch stores a sign-in date earlier than today.
        Assert.True(DateTime.Parse(GameSettings.SignInDataTime) < DateTime.Now.Date);
        Assert.True(GameSettings.LoginDayCount > 0);
        Assert.Equal(1, GameSettings.MusicSwitch);
        Assert.Equal(1, GameSettings.SoundSwitch);
        Assert.Equal(1, GameSettings.DailyCheckinAutoAlert);
        Assert.Equal(string.Empty, GameSettings.FirstLaunchTime);

        // coins are only taken when there are enough, and kept in PlayerPrefs
        int coins = GameSettings.CountCoin;
        // Asking for one coin more than the player holds fails and leaves the count unchanged.
        // Asking for the exact count succeeds and stores 0.
        Assert.False(GameSettings.SubCountCoin(coins + 1));
        Assert.Equal(coins, GameSettings.CountCoin);
        Assert.True(GameSettings.SubCountCoin(coins));
        Assert.Equal(0, PlayerPrefs.GetInt("CountCoin", -1));
    }

    private static Dictionary<int, string> Table(string language)
    {
        Dictionary<int, string> table = new Dictionary<int, string>();
        // Each table is the text asset Strings/<language>, one "id<TAB>text" entry per line.
        TextAsset asset = (TextAsset)Resources.Load("Strings/" + language);
        foreach (string line in asset.text.Split('\n'))
        {
            int tab = line.IndexOf('\t');
            // Lines with no tab, or with the tab first, are skipped. A repeated id keeps its last
            // line.
            if (tab > 0)
            {
                table[int.Parse(line.Substring(0, tab))] = line.Substring(tab + 1);
            }
        }
        return table;
    }

    private static string Placeholders(string text)
    {
        SortedSet<string> found = new SortedSet<string>();
        // Only plain numbered placeholders such as {0} match. A placeholder with a format, such as
        // {0:N0}, is not counted.
        foreach (Match m in Regex.Matches(text, @"\{\d+\}"))
        {
            found.Add(m.Value);
        }
        return string.Join(",", found);
    }
}
