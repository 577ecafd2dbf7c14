using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class AwardRankTests
{
    // an open match (fee 100, two laps, two rivals, two prizes)
    private const string MATCHES = "{\"matches\":[{\"match\":{\"matchId\":1,\"name\":\"Desert Cup\",\"begin\":0,\"end\":1,\"costType\":1,\"costValue\":100,"
        + "\"trackId\":21002,\"trackLap\":2,\"trackDir\":0,\"carLimitType\":22001,\"carLimitValue\":0,\"state\":1,\"awardList\":["
        + "{\"matchNo\":1,\"award\":\"5000\",\"awardType\":4,\"awardGid\":40001,\"awardNum\":5000},{\"matchNo\":2,\"award\":\"20\",\"awardType\":4,\"awardGid\":40004,\"awardNum\":20}]},"
        + "\"aiList\":[{\"aiName\":\"Viper\",\"aiIcon\":1,\"carId\":30002,\"carLevel\":1,\"carPaint\":70001,\"n2oCount\":3,\"crashCount\":2,\"skillPoint\":100},"
        + "{\"aiName\":\"Blaze\",\"aiIcon\":2,\"carId\":30003,\"carLevel\":1,\"carPaint\":70001,\"n2oCount\":2,\"crashCount\":4,\"skillPoint\":50}]}]}";

    // a finished match whose first prize (5000 coins) the player (the server's first user) has won
    private const string WON = "{\"matches\":[{\"match\":{\"matchId\":2,\"name\":\"City Sprint\",\"begin\":0,\"end\":1,\"costType\":0,\"costValue\":0,"
        + "\"trackId\":21001,\"trackLap\":3,\"trackDir\":1,\"state\":3,\"awardList\":[{\"matchNo\":1,\"award\":\"5000\",\"awardType\":4,\"awardGid\":40001,\"awardNum\":5000}]},"
        + "\"rankList\":[{\"userId\":1,\"userName\":\"Player\",\"skillPoint\":0,\"carId\":30001,\"matchTime\":6100,\"n2oCount\":0,\"crashCount\":0}]}]}";

    // the game in Chinese (award matches are shown in Chinese only) against a server with these matches, at the award matches
    private static GameServer OpenAwardRank(string matches, string name)
    {
        // The locale is set before the game starts. The calling test saves the previous value and
        // puts it back afterwards.
        Environment.SetEnvironmentVariable("LC_ALL", "zh_CN.UTF-8");
        GameServer server = OnlineTests.StartServerAndGame(matches);
        GameHost.Click("btnAwardRank");
        // The first match row's title is the sign that the list has arrived from the server. If it
        // does not appear within the limit of 10, the test fails here.
        Assert.True(EngineHost.RunUntil(() => GameHost.Screen().Contains("match0/labelTitle: " + name), 10));
        return server;
    }

    [Fact]
    public void EnteringAMatchAndABetterTimeUploadsTheRecordAndReplay()
    {
        // The locale is saved here, outside the try block, so that the finally block can restore
        // it for the tests that run after this one.
        string locale = Environment.GetEnvironmentVariable("LC_ALL");
        try
        {
            using (GameServer server = OpenAwardRank(MATCHES, "Desert Cup"))
            {
                int coins = GameSettings.CountCoin;
                GameHost.Click("match0/btnStart");
                Assert.True(EngineHost.RunUntil(() => EngineHost.FindActive("ViewCar(Clone)") != null, 10));
                // MATCHES sets costType 1 with costValue 100, so entering the match takes exactly
                // 100 coins.
                Assert.Equal(coins - 100, GameSettings.CountCoin);
                // Rival index 0 is the first entry of aiList in MATCHES.
                Assert.Equal("Viper", AwardRankManager.CurrentAIInfo.GetAIInfoMatchById(0).RoleInfo.Name);

                GameHost.Click("btnMain");
                Assert.True(EngineHost.RunUntil(() => Application.loadedLevelName == "Race", 20));
                GameHost.Execute("finish 30/1/0,31/0/1 40/0/0,41/0/0 42/0/0,43/0/0");
                // The record for user 1 reads 0 until the race result has been stored.
                Assert.True(EngineHost.RunUntil(() => EntityAwardRank.GetUserRecode(1) > 0, 20));
                // The record must be 61 seconds, compared to 2 decimal places. The tables below
                // show the same value as 01:01.00.
                Assert.Equal(61f, EntityAwardRank.GetUserRecode(1), 2);
                Assert.True(EngineHost.RunUntil(() => EngineHost.FindActive("panWaiting") == null, 20));

                // Goes back to the common scene, where the match row then lists the new time.
                SceneConstant.ShowCommonScene(3);
                Assert.True(EngineHost.RunUntil(() => GameHost.Screen().Contains("rankItems0/labelTime: 01:01.00"), 10));
                GameHost.Click("btnRank");
                // The COL_HILI_COLOR prefix on the time cell marks the player's own row in the
                // rank table.
                Assert.True(EngineHost.RunUntil(() => GameHost.Screen().Contains("tableRank/cells3: " + OnlineSettings.COL_HILI_COLOR + "01:01.00"), 10));
                Assert.NotNull(EngineHost.FindActive("tableRank/rowButtons0"));

                GameHost.Click("tableRank/rowButtons0");
                Assert.True(EngineHost.RunUntil(() => Application.loadedLevelName == "Race", 20));
                // The Race scene loaded from the rank row does not run as a normal race.
                Assert.False(RaceManager.IsNormal);
            }
        }
        finally
        {
            Environment.SetEnvironmentVariable("LC_ALL", locale);
            // isAwardRank is static, so it is cleared here to keep it from carrying into the next
            // test.
            SceneConstant.isAwardRank = false;
        }
    }

    [Fact]
    public void APlayerWithAPrizeClaimsItOnce()
    {
        string locale = Environment.GetEnvironmentVariable("LC_ALL");
        try
        {
            using (GameServer server = OpenAwardRank(WON, "City Sprint"))
            {
                int coins = GameSettings.CountCoin;
                GameHost.Click("match0/btnStart");
                // The claim form's name and phone labels are filled in directly before the form is
                // confirmed.
                EngineHost.FindActive("labelRealName").GetComponent<UILabel>().text = "Li Lei";
                EngineHost.FindActive("labelPhone").GetComponent<UILabel>().text = "13800000000";
                GameHost.Click("btnClaimOk");
                // The prize is the 5000 coins of awardNum in WON.
                Assert.True(EngineHost.RunUntil(() => GameSettings.CountCoin == coins + 5000, 10));
                Assert.Equal("13800000000", GameSettings.PhoneNumber);
                // After the claim, the confirm button is gone.
                Assert.Null(EngineHost.FindActive("btnClaimOk"));
                Assert.True(AwardRankManager.CurrentEntity.GetPrefabValue(EntityAwardRank.InterfaceEnum.writeAwardInfo));
                // The start button's collider is disabled, so the same prize cannot be claimed a
                // second time.
                Assert.False(EngineHost.FindActive("match0/btnStart").GetComponent<Collider>().enabled);
            }
        }
        finally
        {
            Environment.SetEnvironmentVariable("LC_ALL", locale);
            SceneConstant.isAwardRank = false;
        }
    }

    /// <summary>
    /// Every rival built here uses the car of CarInfoData row 1 and differs only in its name and
    /// crash count.
    /// </summary>
    private static EntityAwardRankAIInfo Rival(string name, int crashCount)
    {
        EntityAwardRankAIInfo ai = new EntityAwardRankAIInfo();
        ai.aiName = name;
        ai.carId = CarInfoData.datas[1].GID;
        ai.carLevel = 1;
        ai.carPaint = 70001;
        ai.n2oCount = 3;
        ai.crashCount = crashCount;
        return ai;
    }

    [Fact]
    public void RivalsAreGroupedByPlaceWithTheirRhythm()
    {
        ResponseAIInfo info = new ResponseAIInfo();
        info.aiList = new List<EntityAwardRankAIInfo>();
        for (int i = 0; i < 7; i++)
        {
            // Seven rivals with crash counts 0, 4, 8 and so on up to 24.
            info.aiList.Add(Rival("AI" + i, i * 4));
        }
        int[] groups = { 2, 2, 1, 1, 1, 0, 0 };
        string[] rhythms = { "Stale", "Surpass", "Stale", "Surpass", "Lead", "Stale", "Lead" };
        for (int i = 0; i < 7; i++)
        {
            AIInfoMatch ai = info.GetAIInfoMatchById(i);
            Assert.Equal(groups[i], ai.Group);
            Assert.Equal(rhythms[i], ai.RhythmType);
            // Compensate is 0 for indexes 0 to 4 and -1 for indexes 5 and 6.
            Assert.Equal(i <= 4 ? 0 : -1, ai.Compensate);
            // Rotate is 10 minus twice the index, but never below 5. For example, index 0 gives
            // 10, index 2 gives 6, and index 3 gives 5 instead of 4.
            Assert.Equal(Math.Max(5, 10 - i * 2), ai.Rotate);
            // The rival's carId is stored as a GID, and CarId turns it back into the car's table
            // Id.
            Assert.Equal(CarInfoData.datas[1].Id, ai.CarId);
            Assert.Equal("AI" + i, ai.RoleInfo.Name);
        }
        // An index past the seven rivals gives null.
        Assert.Null(info.GetAIInfoMatchById(7));
    }

    private static EntityAwardRankResult Row(int matchNo, bool isUser)
    {
        EntityAwardRankResult row = new EntityAwardRankResult();
        row.matchNo = matchNo;
        row.isUser = isUser;
        return row;
    }

    [Fact]
    public void SortAwardListPutsThePlayersRowLast()
    {
        EntityAwardRank match = new EntityAwardRank();
        // The player's row, with matchNo 4, starts first in the list. After sorting it must be
        // last, with the three other rows ahead of it.
        match.awardList = new List<EntityAwardRankResult> { Row(4, true), Row(1, false), Row(2, false), Row(3, false) };
        match.SortAwardList();
        Assert.True(match.awardList[3].isUser.Value);
        Assert.Equal(4, match.awardList[3].matchNo);
        Assert.False(match.awardList[0].isUser.Value || match.awardList[1].isUser.Value || match.awardList[2].isUser.Value);
    }

    [Fact]
    public void MatchIsFreeWithoutFeeOrWithTheRankAsked()
    {
        // isMatchFree reads the player's current archive, so the save is reset and loaded first.
        EngineHost.Reset();
        GameSettings.LoadData();
        EntityAwardRank match = new EntityAwardRank();
        match.costType = 0;
        match.costValue = 100;
        // With costType 0 the match is free, whatever costValue says.
        Assert.True(match.isMatchFree());
        match.costType = 1;
        Assert.False(match.isMatchFree());
        match.skillPoint = ArchiveInfoManager.GetCurrentArchivement().Id + 1;
        // With a fee, a skillPoint one above the current archive Id leaves the match paid. A
        // skillPoint equal to that Id makes it free.
        Assert.False(match.isMatchFree());
        match.skillPoint = ArchiveInfoManager.GetCurrentArchivement().Id;
        Assert.True(match.isMatchFree());
    }

    [Fact]
    public void CarLimitOfAMatchNamesTheLimitAndClass()
    {
        EntityAwardRank match = new EntityAwardRank();
        for (int i = 0; i < LimitInfoData.datas.Length; i++)
        {
            // Each limit type GID in the table maps back to the Id of its own row.
            match.carLimitType = LimitInfoData.datas[i].GID;
            Assert.Equal(LimitInfoData.datas[i].Id, match.GetLimitTypeId());
        }
        match.carLimitValue = ClassInfoData.datas[2].GID;
        Assert.Equal(ClassInfoData.datas[2].Id, match.GetLimitClassId());
        match.carLimitValue = 1;
        // A carLimitValue of 1 gives class 0.
        Assert.Equal(0, match.GetLimitClassId());
    }

    [Fact]
    public void ReplayFileSurvivesTheLzmaRoundTrip()
    {
        // The Guid keeps this directory apart from other runs.
        string dir = Path.Combine(Path.GetTempPath(), "d2-lzma-" + Guid.NewGuid());
        Directory.CreateDirectory(dir);
        byte[] replay = new byte[20000];
        for (int i = 0; i < replay.Length; i++)
        {
            // The bytes repeat every 7 positions and rise by one every 1000. For example, i=1
            // gives 31, i=7 gives 0, and i=1000 gives 6*31+1=187.
            replay[i] = (byte)(i % 7 * 31 + i / 1000);
        }
        File.WriteAllBytes(Path.Combine(dir, "replay"), replay);
        CompressAndDecompress.CompressFileLZMA(Path.Combine(dir, "replay"), Path.Combine(dir, "replay.z7"));
        // The compressed file must be under a quarter of the input, which is fewer than 5000
        // bytes.
        Assert.True(new FileInfo(Path.Combine(dir, "replay.z7")).Length < replay.Length / 4);
        CompressAndDecompress.DecompressFileLZMA(Path.Combine(dir, "replay.z7"), Path.Combine(dir, "back"));
        Assert.Equal(replay, File.ReadAllBytes(Path.Combine(dir, "back")));
        // The directory is deleted only when every assertion has passed.
        Directory.Delete(dir, true);
    }
}
