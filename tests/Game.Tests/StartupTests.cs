/*
 * Starts the game through its host and checks what the Preload scene shows, the saved first-launch
 * time and the SMS pay check against a game server. StartServer writes the smsSupport flag into a
 * new temporary JSON file and starts GameServerApp with it, and using disposes the returned
 * handle. Reset sets the server host and the PlayerPrefs file before resetting the engine, and
 * Dispose restores both variables saved when the test class was built. RunUpToMainScene steps the
 * engine while Preload is loaded and collects the progress label texts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class StartupTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so these hold the values from before that test
    /// ran.
    /// </summary>
    private readonly string serverHostBefore = Environment.GetEnvironmentVariable("D2_SERVER_HOST");
    private readonly string prefsBefore = Environment.GetEnvironmentVariable("D2_PLAYERPREFS");

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("D2_SERVER_HOST", serverHostBefore);
        Environment.SetEnvironmentVariable("D2_PLAYERPREFS", prefsBefore);
    }

    private static IDisposable StartServer(bool smsSupport)
    {
        // A GUID in the name keeps each server's config file separate.
        string file = Path.Combine(Path.GetTempPath(), "d2-startup-" + Guid.NewGuid() + ".json");
        File.WriteAllText(file, "{\"smsSupport\":" + (smsSupport ? "true" : "false") + "}");
        return GameServerApp.Start(file);
    }

    private static void Reset(string prefsFile)
    {
        Environment.SetEnvironmentVariable("D2_SERVER_HOST", OnlineTests.SERVER_HOST);
        // A null value clears the variable; the second-start test passes a file so two runs share
        // PlayerPrefs.
        Environment.SetEnvironmentVariable("D2_PLAYERPREFS", prefsFile);
        EngineHost.Reset();
    }

    // Runs the started host until MainScene; returns the progress texts the Preload scene showed
    private static List<string> RunUpToMainScene()
    {
        List<string> progress = new List<string>();
        // The 300-step cap ends the loop if Preload never unloads, and the assert below then
        // fails.
        while (Application.loadedLevelName == "Preload" && progress.Count < 300)
        {
            EngineHost.Step();
            GameObject label = EngineHost.FindActive("PreloadView/labelProgress");
            // The label can be missing on a step, and those steps add no text.
            if (label != null)
                progress.Add(label.GetComponent<UILabel>().text);
        }
        Assert.Equal("MainScene", Application.loadedLevelName);
        return progress;
    }

    [Fact]
    public void StartUpShowsProgressSavesFirstLaunchChecksSmsPayAndLoadsMainScene()
    {
        Reset(null);
        using (StartServer(false))
        {
            GameHost.Start();
            // After one step, Preload shows text 19 and "0%".
            EngineHost.Step();
            Assert.Equal(i18n.GetString(19), EngineHost.FindActive("PreloadView/labelLoading").GetComponent<UILabel>().text);
            Assert.Equal("0%", EngineHost.FindActive("PreloadView/labelProgress").GetComponent<UILabel>().text);
            List<string> progress = RunUpToMainScene();

            // the progress rises while the next scene loads
            int last = -1;
            foreach (string text in progress)
            {
                // The '%' is stripped before parsing; each value must be at least the one before,
                // and the last must reach 50.
                int value = int.Parse(text.TrimEnd('%'));
                Assert.True(value >= last);
                last = value;
            }
            Assert.True(last >= 50);

            double launch = double.Parse(GameSettings.FirstLaunchTime);
            // FirstLaunchTime holds seconds counted from DateTime ticks, so the first launch must
            // have been saved in the last 60 seconds.
            Assert.InRange(new TimeSpan(DateTime.Now.Ticks).TotalSeconds - launch, 0, 60);

            // the server says SMS pay is not supported: the flag flips and the shop uses the third-party pay way
            Assert.True(EngineHost.RunUntil(() => Payment.SMSPayDisabled == 1, 10));
            // The check day is saved as today's short date, which is what keeps a second start on
            // the same day from asking again.
            Assert.Equal(DateTime.Now.ToShortDateString(), PreloadController.LastCheckSmsSupportDay);
            Assert.Equal(0, GameSettings.PayWay);
            Assert.Equal(ShopInfoManager.savedPayWay, Payment.CurrentPayWay);
        }
    }

    [Fact]
    public void ASecondStartTheSameDayKeepsTheSavedStateAndDoesNotAskAgain()
    {
        // A unique PlayerPrefs file, shared by both starts and deleted at the end.
        string prefs = Path.Combine(Path.GetTempPath(), "d2-startup-prefs-" + Guid.NewGuid() + ".txt");
        try
        {
            Reset(prefs);
            string firstLaunch;
            using (StartServer(false))
            {
                GameHost.Start();
                RunUpToMainScene();
                Assert.True(EngineHost.RunUntil(() => Payment.SMSPayDisabled == 1, 10));
                firstLaunch = GameSettings.FirstLaunchTime;
            }
            // the host saves PlayerPrefs when it stops
            PlayerPrefs.Save();

            // the next start reads the same PlayerPrefs file; the server now says SMS pay works
            Reset(prefs);
            using (StartServer(true))
            {
                GameHost.Start();
                RunUpToMainScene();
                GameHost.Wait(1);
                // The saved first launch is kept, and the SMS flag stays 1 even though this server
                // says SMS pay works, because today was already checked.
                Assert.Equal(firstLaunch, GameSettings.FirstLaunchTime);
                Assert.Equal(1, Payment.SMSPayDisabled);
            }
        }
        finally
        {
            // The variable is cleared before the prefs file is deleted.
            Reset(null);
            File.Delete(prefs);
        }
    }

    [Fact]
    public void WithoutTheServerStartUpStillReachesMainSceneAndAsksAgainNextTime()
    {
        // No server is started here, so the SMS check gets no answer.
        Reset(null);
        GameHost.Start();
        RunUpToMainScene();
        GameHost.Wait(1);
        Assert.Equal(0, Payment.SMSPayDisabled);
        // The flag stays 0 and no check day is saved, so the next start asks again; the first
        // launch is still recorded.
        Assert.Equal(string.Empty, PreloadController.LastCheckSmsSupportDay);
        Assert.False(string.IsNullOrEmpty(GameSettings.FirstLaunchTime));
    }
}
