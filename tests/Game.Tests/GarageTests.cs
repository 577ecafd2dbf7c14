using System;
using UnityEngine;
using Xunit;

public class GarageTests
{
    // Main menu (with that car chosen) → Offline → the level at that index of chapter 0 (the levels before it unlocked) → the garage
    private static void EnterFromLevel(int index, int carId = 0)
    {
        // Points the game's server at this machine.
        Environment.SetEnvironmentVariable("D2_SERVER_HOST", "127.0.0.1");
        EngineHost.Reset();
        GameHost.Start();
        Assert.True(EngineHost.RunUntil(() => Application.loadedLevelName == "MainScene", 30));
        // The car is chosen before entering, so a level's car limit acts on it on entry.
        CarInfoManager.ChangeCarById(carId);
        // Chapter 0 levels before the index are unlocked so ItemLevel{index} can be clicked.
        for (int i = 0; i < index; i++)
        {
            LevelInfoManager.UnlockNextLevel(0);
        }
        GameHost.Wait(0.5f);
        GameHost.Click("btnOffline");
        GameHost.Wait(0.5f);
        GameHost.Click("ItemLevel" + index);
        GameHost.Wait(0.5f);
        Assert.NotNull(EngineHost.FindActive("ViewCar(Clone)"));
        // Cleared so that StartRace's checks see only what Start sets.
        RaceGhostManager.currentLevelInfo = null;
    }

    private static void StartRace()
    {
        GameHost.Click("btnMain");
        GameHost.Wait(0.5f);
    }

    [Fact]
    public void BuyUpgradeAndStartACoinCarFromALevel()
    {
        EnterFromLevel(0);
        // tapping the car shows the big paint view (panels and title bar out), tapping again goes back
        UIAnchor bar = EngineHost.FindActive("ViewCar(Clone)/titleBar").GetComponent<UIAnchor>();
        Transform panMain = EngineHost.FindActive("ViewCar(Clone)/panMain").transform;
        GameHost.Click("backCollider");
        // The first tap moves the title bar up 200 px and the panel 1000 px left.
        Assert.Equal(new Vector2(0, 200), bar.pixelOffset);
        Assert.Equal(new Vector3(-1000, 0, 0), panMain.localPosition);
        GameHost.Click("backCollider");
        Assert.Equal(new Vector2(0, 0), bar.pixelOffset);
        Assert.Equal(Vector3.zero, panMain.localPosition);
        LevelInfo level = LevelInfoManager.GetSelectedLevelInfo();
        CarInfo car = CarInfoManager.GetCurrentCarInfo();
        // Next until a locked car priced in TypeCurrency 1 (the one btnUnlockCarCoin buys);
        // _ID_MAX clicks bound the loop if there is none.
        for (int i = 0; i < CarInfoData._ID_MAX && !(car.IsLocked && car.BuyShopInfo.BuyInfo.TypeCurrency == 1); i++)
        {
            GameHost.Click("btnNext");
            car = CarInfoManager.GetCurrentCarInfo();
        }
        int price = car.BuyShopInfo.BuyInfo.Currency;
        int upgrade = car.UpgradeCarCurrency;
        // Exactly price plus one upgrade, so both buys succeed; the count is read after adding.
        GameSettings.AddCountCoin(price + upgrade);
        int coins = GameSettings.CountCoin;
        string screen = GameHost.Screen();
        Assert.Contains("labelCarName: " + car.CarName, screen);
        Assert.Contains("btnUnlockCarCoin/label: " + price, screen);

        GameHost.Click("btnUnlockCarCoin");
        Assert.False(car.IsLocked);
        Assert.Equal(coins - price, GameSettings.CountCoin);
        Assert.Contains("labelCoin: " + (coins - price), GameHost.Screen());

        GameHost.Click("btnUpgrade");
        // The car was just bought, so the first upgrade takes it from 0 to 1.
        Assert.Equal(1, car.CurrentMaxSpeedLevel);
        Assert.Equal(coins - price - upgrade, GameSettings.CountCoin);
        Assert.Contains("labelRealMaxSpeed: " + car.UpgradeInfos[1].MaxSpeed, GameHost.Screen());

        StartRace();
        Assert.Same(level, RaceGhostManager.currentLevelInfo);
        Assert.Equal(car.Id, RaceManager.levelConfig.vehicles[0].carId);
        // A race start goes through the Loading scene.
        Assert.Equal("Loading", Application.loadedLevelName);
    }

    [Fact]
    public void LimitsForceOrRefuseTheCar()
    {
        // level 3: type 3, only car LimitId; entering switches to it and Next stays on it
        LevelInfo level = LevelInfoData.datas[3];
        // The limit type is checked first, so a change to the table fails here and not later.
        Assert.Equal(3, level.LimitType.Id);
        EnterFromLevel(3, 5);
        Assert.Equal(level.LimitId, CarInfoManager.GetCurrentCarInfo().Id);
        GameHost.Click("btnNext");
        Assert.Equal(level.LimitId, CarInfoManager.GetCurrentCarInfo().Id);
        // Start with another car switches back instead of starting
        CarInfoManager.ChangeCarById(2);
        StartRace();
        Assert.Equal(level.LimitId, CarInfoManager.GetCurrentCarInfo().Id);
        // Still null: Start switched the car instead of starting the race.
        Assert.Null(RaceGhostManager.currentLevelInfo);

        // level 4: type 4, no class better than LimitId; a better car is switched to the first car of that class
        level = LevelInfoData.datas[4];
        Assert.Equal(4, level.LimitType.Id);
        // Entered with car 11; the car it is switched to must be of class LimitId.
        EnterFromLevel(4, 11);
        CarInfo forced = CarInfoManager.GetCurrentCarInfo();
        Assert.Equal(level.LimitId, forced.ClassType.Id);
        CarInfoManager.ChangeCarById(5);
        StartRace();
        Assert.Equal(forced.Id, CarInfoManager.GetCurrentCarInfo().Id);
        Assert.Null(RaceGhostManager.currentLevelInfo);
    }

    [Fact]
    public void UpgradeStopsAtTheTopLevel()
    {
        EnterFromLevel(0);
        CarInfo car = CarInfoManager.GetCurrentCarInfo();
        Assert.False(car.IsLocked);
        int top = car.UpgradeInfos.Length - 1;
        // A sum meant to cover every step to the top.
        GameSettings.AddCountCoin(1000000);
        for (int i = car.CurrentMaxSpeedLevel; i < top; i++)
        {
            GameHost.Click("btnUpgrade");
        }
        Assert.Equal(top, car.CurrentMaxSpeedLevel);
        // At the top the upgrade cost reads -1 and the button shows textMax in place of its price.
        Assert.Equal(-1, car.UpgradeCarCurrency);
        Assert.NotNull(EngineHost.FindActive("ViewCar(Clone)/textMax"));
        Assert.Null(EngineHost.FindActive("btnUpgrade/label"));

        int coins = GameSettings.CountCoin;
        // A click at the top changes nothing and takes no coins.
        GameHost.Click("btnUpgrade");
        Assert.Equal(top, car.CurrentMaxSpeedLevel);
        Assert.Equal(coins, GameSettings.CountCoin);
    }

    [Fact]
    public void ALockedPaintFallsBackToPaintZero()
    {
        EnterFromLevel(0);
        CarInfo car = CarInfoManager.GetCurrentCarInfo();
        // Paint 1 is locked after a fresh reset.
        Assert.True(car.PaintArray[1].IsLocked);

        // chosen, it shows on the car with its buy button; leaving the paint panel goes back to paint 0
        GameHost.Click("btnFunction");
        GameHost.Click("ItemPaint1");
        Assert.Equal(1, car.GetCurrentSelectedPaintIndex());
        Assert.Contains("Body: [Paint1]", GameHost.Screen());
        Assert.NotNull(EngineHost.FindActive("ItemPaint1/btnBuy"));
        GameHost.Click("btnFunction");
        Assert.Equal(0, car.GetCurrentSelectedPaintIndex());
        Assert.Contains("Body: [Paint0]", GameHost.Screen());

        // chosen again, Start races with paint 0
        GameHost.Click("btnFunction");
        GameHost.Click("ItemPaint1");
        // Start with a locked paint chosen races with paint 0 and still starts.
        StartRace();
        Assert.Equal(0, car.GetCurrentSelectedPaintIndex());
        Assert.NotNull(RaceGhostManager.currentLevelInfo);
    }
}
