/*
 * Starts the game to the main menu and works its buttons. It checks the profile labels and the
 * screens that open and close, the avatar editor, and the settings switches. It also covers the
 * gifts, the video reward and the quit path. Before start-up, tests write to GameSettings or
 * ShopInfoData what the menu should read.
 */
using System;
using UnityEngine;
using Xunit;

public class MainMenuTests
{
    // Starts the game as the host does, on a day already signed in, and waits for the menu.
    private static void StartMenu()
    {
        GameSettings.SignInDataTime = DateTime.Now.Date.ToString();
        GameHost.Start();
        Assert.True(EngineHost.RunUntil(() => Application.loadedLevelName == "MainScene", 20));
        GameHost.Wait(0.2f);
    }

    private static string Text(string path)
    {
        return EngineHost.FindActive(path).GetComponent<UILabel>().text;
    }

    [Fact]
    public void MenuShowsTheProfileOpensScreensAndEditsTheAvatar()
    {
        EngineHost.Reset();
        // The hero name is set before start-up, and the menu reads it.
        GameSettings.HeroName = "Ace";
        StartMenu();
        Assert.Equal("Ace", Text("btnUserInfo/label"));
        Assert.Equal(ArchiveInfoManager.SkillPoint.ToString(), Text("btnArchive/label"));

        // Each pair is a menu button and the screen it opens. Every screen shows a title and
        // closes through its own back button.
        foreach (string[] screen in new string[][] { new[] { "btnAbout", "ViewAbout(Clone)" }, new[] { "btnHelp", "ViewHelp(Clone)" }, new[] { "btnSetting", "ViewSetting(Clone)" } })
        {
            GameHost.Click(screen[0]);
            GameHost.Wait(0.1f);
            Assert.NotEqual(string.Empty, Text(screen[1] + "/labTitle"));
            GameHost.Click(screen[1] + "/btnBack");
            Assert.Null(EngineHost.FindActive(screen[1]));
        }

        GameHost.Click("btnUserInfo");
        GameHost.Execute("type panelAvatar/labName Neo");
        GameHost.Click("btnAvatars3");
        GameHost.Click("btnSave");
        Assert.Equal("Neo", Text("btnUserInfo/label"));
        // The avatar sprite name is "Avatar_" followed by the chosen index.
        Assert.Equal("Avatar_3", EngineHost.FindActive("btnUserInfo/imgFG").GetComponent<UISprite>().spriteName);
        Assert.Equal(3, GameSettings.AvatarIndex);

        // Back closes the open drawer first, then quits
        GameHost.Click("btnQuit");
        Assert.False(EngineHost.QuitRequested);
        GameHost.Click("btnQuit");
        Assert.True(EngineHost.QuitRequested);
    }

    [Fact]
    public void PastTheExpiryTheGameQuitsAtOnce()
    {
        EngineHost.Reset();
        // A first launch ten years ago, in the same seconds form that LaunchSecondsAgo uses, is
        // well past the trial.
        GameSettings.FirstLaunchTime = new TimeSpan(DateTime.Now.AddYears(-10).Ticks).TotalSeconds.ToString();
        GameHost.Start();
        Assert.True(EngineHost.RunUntil(() => EngineHost.QuitRequested, 20));
        // The quit is asked for while the menu scene is loaded.
        Assert.Equal("MainScene", Application.loadedLevelName);
    }

    [Fact]
    public void SettingsSwitchesChangeWhatTheGameReads()
    {
        EngineHost.Reset();
        StartMenu();
        GameHost.Click("btnSetting");
        GameHost.Wait(0.1f);
        Assert.True(EngineHost.FindActive("ViewSetting(Clone)").GetComponentInChildren<Camera>().GetComponent<AudioListener>().enabled);
        AudioSource music = EngineHost.FindActive("SoundBackground").GetComponent<AudioSource>();

        GameHost.Click("btnMusic");
        Assert.Equal(0, GameSettings.MusicSwitch);
        Assert.False(music.isPlaying);
        GameHost.Click("btnMusic");
        Assert.Equal(1, GameSettings.MusicSwitch);
        // Turning music off stops the background source, and turning it back on plays it again.
        Assert.True(music.isPlaying);

        GameHost.Click("btnSound");
        GameHost.Click("btnControl");
        GameHost.Click("btnView");
        Assert.Equal(0, GameSettings.SoundSwitch);
        Assert.Equal(1, GameSettings.ControlWay);
        Assert.Equal(1, GameSettings.DriveView);
        // After the switch, the control and view buttons show texts 907 and 910.
        Assert.Equal(i18n.GetString(907), Text("btnControl/label"));
        Assert.Equal(i18n.GetString(910), Text("btnView/label"));
    }

    [Fact]
    public void AGiftAlreadyGotHidesItsButtonAndABoughtGiftGivesItsGoods()
    {
        EngineHost.Reset();
        // Gift row 73 is marked as got before start-up, so the menu does not show its button.
        ShopInfoData.datas[73].IsGot = true;
        StartMenu();
        Assert.Null(EngineHost.FindActive("btnGiftFirst"));

        ShopInfo gift = ShopInfoData.datas[75];
        int coins = GameSettings.CountCoin;
        int n2o = GameSettings.CountN2O;
        GameHost.Click("btnSuperGift");
        Assert.Equal(i18n.GetString(gift.GoodNameId), Text("DialogBigGift(Clone)/labTitle"));
        // Payment counts as paid only for this click. The finally block sets it back so later
        // tests see unpaid.
        Payment.SetPaidForTest(true);
        try
        {
            GameHost.Click("DialogBigGift(Clone)/btnBuy");
        }
        finally
        {
            Payment.SetPaidForTest(false);
        }
        Assert.True(gift.IsGot);
        // The gift adds GoodAmountOrId coins and GoodAmountOrId2 N2O.
        Assert.Equal(coins + gift.GoodAmountOrId, GameSettings.CountCoin);
        Assert.Equal(n2o + gift.GoodAmountOrId2, GameSettings.CountN2O);
        Assert.Null(EngineHost.FindActive("btnSuperGift"));
        Assert.Null(EngineHost.FindActive("DialogBigGift(Clone)"));
    }

    [Fact]
    public void TheVideoRewardAddsCoinsAndUnpaidRemoveAdsShowsTheFailure()
    {
        EngineHost.Reset();
        StartMenu();
        int coins = GameSettings.CountCoin;
        GameHost.Click("btnOnline");
        GameHost.Click("DialogCommon(Clone)/btnConfirm");
        // Confirming the dialog that btnOnline opens adds 300 coins.
        Assert.Equal(coins + 300, GameSettings.CountCoin);

        GameHost.Click("btnRemoveAds");
        GameHost.Click("DialogCommon(Clone)/btnConfirm");
        // With payment unpaid, confirming remove-ads shows failure text 498 in the same dialog.
        Assert.Equal(i18n.GetString(498), Text("DialogCommon(Clone)/labTitle"));
        GameHost.Click("DialogCommon(Clone)/btnCancel");
        Assert.Null(EngineHost.FindActive("DialogCommon(Clone)"));
    }
}
