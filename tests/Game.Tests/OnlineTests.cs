using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class OnlineTests
{
    // a loopback address of these tests' own, apart from other test runs on this machine
    internal static readonly string SERVER_HOST = "127.0." + (Environment.ProcessId % 200 + 10) + ".1";

    // Server stand-in with the given settings (JSON), then the game started up to the main menu
    internal static GameServer StartServerAndGame(string settings)
    {
        // The host is set before the engine reset and game start.
        Environment.SetEnvironmentVariable("D2_SERVER_HOST", SERVER_HOST);
        EngineHost.Reset();
        // a request cut off by an earlier test's reset never answers: OnlineController would wait for it forever
        typeof(OnlineController).GetField("currentRequestCallback", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        GameSettings.SignInDataTime = DateTime.Now.Date.ToString();
        GameServer server = null;
        // Null settings start no server, so the game runs with nothing listening.
        if (settings != null)
        {
            string file = Path.Combine(Path.GetTempPath(), "d2-server-" + Guid.NewGuid() + ".json");
            File.WriteAllText(file, settings);
            server = (GameServer)GameServerApp.Start(file);
        }
        try
        {
            GameHost.Start();
            Assert.True(EngineHost.RunUntil(() => Application.loadedLevelName == "MainScene", 30));
            GameHost.Wait(0.5f);
        }
        catch (Exception)
        {
            if (server != null)
            {
                server.Dispose();
            }
            throw;
        }
        return server;
    }

    // level 0 won in 99.5 s (or the faster record an earlier test left) with the first car, waiting for upload
    private static LevelInfo SetLevelRecord()
    {
        LevelInfo level = LevelInfoData.datas[0];
        level.RecordTime = 99.5f;
        PlayerPrefs.SetInt("LV_Upload" + level.GID, 1);
        PlayerPrefs.SetInt("LV_CarID_" + level.GID, CarInfoData.datas[0].GID);
        return level;
    }

    // another player with a record on the level, sent as the game sends it
    private static void PostRecord(string name, int levelGid, int hundredths)
    {
        RequestUpdate request = new RequestUpdate();
        request.user = new RequestUserUpdate();
        request.user.name = name;
        request.records = new EntityRecord[] { new EntityRecord() };
        request.records[0].levelId = levelGid;
        request.records[0].cid = CarInfoData.datas[1].GID;
        request.records[0].t = hundredths;
        // Null fields are left out of the JSON sent.
        byte[] body = Utils.ConvertString2Bytes(fastJSON.JSON.ToJSON(request, new fastJSON.JSONParameters { SerializeNullValues = false }), true);
        WWW www = new WWW("https://" + SERVER_HOST + ":9814/d2/update", body);
        // SpinUntil waits up to 10000 milliseconds for the request to finish.
        Assert.True(System.Threading.SpinWait.SpinUntil(() => www.isDone, 10000));
        Assert.Null(www.error);
    }

    [Fact]
    public void UpdateAllSendsProfileAndRecordsAndTheTablesListThem()
    {
        using (GameServer server = StartServerAndGame("{}"))
        {
            LevelInfo level = SetLevelRecord();
            OnlineController.Instance.UpdateAll();
            Assert.True(EngineHost.RunUntil(() => !level.NeedUploaded(), 10));
            Assert.Equal(1, OnlineSettings.UserID);
            Assert.Equal(GameSettings.HeroName, PlayerPrefs.GetString(OnlineSettings.KEY_USERNAME));
            // The first user on a fresh server gets id 1, and so does the first record.
            Assert.Equal(1, level.GetRecord().id);

            // eight players faster: the player's row is the first of page 2
            for (int i = 0; i < 8; i++)
            {
                // Times of 1000 to 1007 hundredths, 10.00 to 10.07 seconds, are all faster than
                // 99.5 seconds.
                PostRecord("Rival" + i, level.GID, 1000 + i);
            }
            ViewOnline.Show(null, new GameObject("parentPan"), ViewOnline.TabEnum.Level, level.Id, LevelInfoData.EXAM_FIRST_ID);
            // Eight faster rows fill the first page, so nine players make two pages.
            Assert.True(EngineHost.RunUntil(() => GameHost.Screen().Contains("1/2"), 10));
            Assert.Contains("tableLevel/cells1: Rival0", GameHost.Screen());
            Assert.Contains("tableLevel/cells3: 00:10.00", GameHost.Screen());
            GameHost.Click("btnNext");
            Assert.True(EngineHost.RunUntil(() => GameHost.Screen().Contains("2/2"), 10));
            string screen = GameHost.Screen();
            // On page 2 the player's row is rank 9, and every cell carries the highlight prefix.
            Assert.Contains("tableLevel/cells0: " + OnlineSettings.COL_HILI_COLOR + "9", screen);
            Assert.Contains("tableLevel/cells1: " + OnlineSettings.COL_HILI_COLOR + GameSettings.HeroName, screen);
            Assert.Contains("tableLevel/cells3: " + OnlineSettings.COL_HILI_COLOR + Utils.ConvertTime2String(level.RecordTime), screen);
            Assert.Contains("tableLevel/cells4: " + OnlineSettings.COL_HILI_COLOR + CarInfoData.datas[0].CarName, screen);

            GameHost.Click("btnSkill");
            Assert.True(EngineHost.RunUntil(() => GameHost.Screen().Contains("tableSkill/labelPage: 1/2"), 10));
            Assert.Contains("tableSkill/cells3: " + OnlineSettings.COL_HILI_COLOR + ArchiveInfoManager.SkillPoint, GameHost.Screen());
            Assert.Contains("tableSkill/cells43: Rival6", GameHost.Screen());
            GameHost.Click("btnBack");
            Assert.Null(EngineHost.FindActive("ViewOnline(Clone)"));
        }
    }

    [Fact]
    public void NothingChangedSendsNothingAndAChangeSendsAgain()
    {
        using (GameServer server = StartServerAndGame("{}"))
        {
            // the menu's UpdateAll answered, with nothing more on its way
            FieldInfo waiting = typeof(OnlineController).GetField("currentRequestCallback", BindingFlags.NonPublic | BindingFlags.Static);
            // Waits until the user id is known and no request is pending. Otherwise the count
            // taken next could still change.
            Assert.True(EngineHost.RunUntil(() => OnlineSettings.UserID != null && waiting.GetValue(null) == null, 10));
            int sent = server.RequestCount;
            OnlineController.Instance.UpdateAll();
            GameHost.Wait(1);
            // With nothing changed, UpdateAll sends no request.
            Assert.Equal(sent, server.RequestCount);

            GameSettings.AddCountCoin(7);
            OnlineController.Instance.UpdateAll();
            Assert.True(EngineHost.RunUntil(() => OnlineSettings.GetIntProperty(OnlineSettings.KEY_COINCOUNT) == GameSettings.CountCoin, 10));
            // A change of 7 coins sends exactly one request, and the stored coin count then
            // matches.
            Assert.Equal(sent + 1, server.RequestCount);

            // a request with an empty list is saved whole
            RequestUserUpdate request = new RequestUserUpdate();
            request.Load();
            request.ChangePaintIDs(new int[0]);
            request.ChangeWealth(12345);
            request.Save();
            // An empty paint list does not stop Save from storing the wealth.
            Assert.Equal(12345, OnlineSettings.GetIntProperty("OL_WEALTH"));
        }
    }

    [Fact]
    public void WithoutTheServerTheErrorDialogRetries()
    {
        // No server runs yet, so opening the online view ends in the network error text.
        StartServerAndGame(null);
        ViewOnline.Show(null, new GameObject("parentPan"), ViewOnline.TabEnum.Skill, 0, LevelInfoData.EXAM_FIRST_ID);
        string error = OnlineController.Instance.GetOnlineErrorMsg((int)OnlineController.Error.NETWORK_ERROR);
        Assert.True(EngineHost.RunUntil(() => GameHost.Screen().Contains(error), 10));

        // The server started afterwards uses its defaults. Confirming the error dialog retries the
        // request, and its one request fills a single page.
        using (GameServer server = (GameServer)GameServerApp.Start())
        {
            GameHost.Click("btnConfirm");
            Assert.True(EngineHost.RunUntil(() => server.RequestCount == 1 && GameHost.Screen().Contains("1/1"), 10));
            Assert.DoesNotContain(error, GameHost.Screen());
        }
    }

    [Fact]
    public void ABlackUserLosesTheOnlineEntriesAndStopsSending()
    {
        EngineHost.Reset();
        string name = GameSettings.HeroName;
        string locale = Environment.GetEnvironmentVariable("LC_ALL");
        // Chinese is the locale in which the award button appears for other players, so its
        // absence below is meaningful.
        Environment.SetEnvironmentVariable("LC_ALL", "zh_CN.UTF-8");
        try
        {
            // The server's blackUsers list names this player.
            using (GameServer server = StartServerAndGame("{\"blackUsers\":[\"" + name + "\"]}"))
            {
                Assert.True(EngineHost.RunUntil(() => OnlineSettings.IsBlackUser(), 10));
                int sent = server.RequestCount;
                GameSettings.AddCountCoin(7);
                OnlineController.Instance.UpdateAll();
                GameHost.Wait(1);
                // Once black-listed, a change in coins sends nothing.
                Assert.Equal(sent, server.RequestCount);

                Application.LoadLevel("MainScene");
                GameHost.Wait(1.5f);
                // Reloading the menu keeps the profile button, drops the award button and sends no
                // request.
                Assert.NotNull(EngineHost.FindActive("btnUserInfo"));
                Assert.Null(EngineHost.FindActive("btnAwardRank"));
                Assert.Equal(sent, server.RequestCount);
            }
        }
        finally
        {
            Environment.SetEnvironmentVariable("LC_ALL", locale);
        }
    }
}
