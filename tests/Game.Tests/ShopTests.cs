/*
 * Checks paying with coins, the coin-pack offer when coins run short, the payment outcome for
 * packs and direct-money items, the coin shop panel and the adding of pack contents. Each test
 * opens the level view through LevelTests.OpenFromMainMenu. Tests then click through the UI or
 * call BuyInfoModel.Buy with success and failure callbacks, and compare GameSettings counts before
 * and after. Payment.SetPaidForTest decides whether a payment succeeds, and it is reset in a
 * finally block so a paid state never leaks into later tests.
 */
using System;
using UnityEngine;
using Xunit;

public class ShopTests
{
    /// <summary>
    /// Asserts that chapter 1 is still locked, so a test starts from an unbought chapter.
    /// </summary>
    private static ChapterInfo LockedChapter()
    {
        ChapterInfo chapter = LevelInfoManager.GetChapterInfoById(1);
        Assert.True(chapter.IsLocked());
        return chapter;
    }

    private static void SetCoins(int count)
    {
        // Subtracting the current count and then adding sets an exact balance; e.g. SetCoins(price
        // + 5) leaves price + 5.
        GameSettings.SubCountCoin(GameSettings.CountCoin);
        GameSettings.AddCountCoin(count);
    }

    /// <summary>
    /// Returns the first pack of the given type in data order, or null when there is none; callers
    /// dereference it, so the type must exist.
    /// </summary>
    private static ShopInfo FirstPack(string shopType)
    {
        foreach (ShopInfo info in ShopInfoData.datas)
        {
            if (info.ShopType == shopType)
            {
                return info;
            }
        }
        return null;
    }

    [Fact]
    public void CoinPurchaseTakesTheCoinsAndGivesTheItem()
    {
        LevelTests.OpenFromMainMenu("btnOffline");
        GameHost.Click("btnNext");
        ChapterInfo chapter = LockedChapter();
        int price = chapter.UnlockChapterShopInfo.BuyInfo.Currency;
        // Five coins are left after the purchase, so the exact remainder can be checked in the
        // title bar label.
        SetCoins(price + 5);

        GameHost.Click("btnBuyChapter");
        Assert.False(chapter.IsLocked());
        Assert.Equal(5, GameSettings.CountCoin);
        Assert.Equal("5", EngineHost.FindActive("ViewLevel(Clone)/titleBar/labelCoin").GetComponent<UILabel>().text);
        // The chapter item's lock panel is gone once the chapter is bought.
        Assert.Null(EngineHost.FindActive("ItemChapter(Clone)/panLock"));
    }

    [Fact]
    public void LackOfCoinsOffersAPackAndAnUnpaidPackEndsInTheFailureDialog()
    {
        LevelTests.OpenFromMainMenu("btnOffline");
        BuyInfo item = LockedChapter().UnlockChapterShopInfo.BuyInfo;
        SetCoins(0);
        bool failed = false;
        // With zero coins the purchase cannot go through; the failure callback records whether it
        // ran.
        BuyInfoModel.Buy(item, null, msg => { }, go => failed = true);

        // The dialog must suggest the coin pack that GetSuitedShopInfo picks for this price, with
        // text 5 as the description.
        ShopInfo pack = ShopInfoManager.GetSuitedShopInfo(ShopInfoManager.ShopType.SHOP_COIN.ToString(), item.Currency);
        DialogBuyController dialog = EngineHost.FindActive("DialogBuy(Clone)").GetComponent<DialogBuyController>();
        Assert.Equal(BuyInfoModel.GetItemName(pack.BuyInfo), dialog.labelSuggest.text);
        Assert.Equal(i18n.GetString(5), dialog.labDesc.text);

        GameHost.Click("btnConfirm");
        // Confirming starts payment (an object tagged ObjPay exists), and the dialog then shows
        // text 504.
        Assert.NotNull(GameObject.FindGameObjectWithTag("ObjPay"));
        dialog = EngineHost.FindActive("DialogBuy(Clone)").GetComponent<DialogBuyController>();
        Assert.Equal(i18n.GetString(504), dialog.labDesc.text);
        // Cancel runs the failure callback and closes the dialog; no coins are taken and the
        // chapter stays locked.
        GameHost.Click("btnCancel");
        Assert.True(failed);
        Assert.Null(EngineHost.FindActive("DialogBuy(Clone)"));
        Assert.Equal(0, GameSettings.CountCoin);
        Assert.True(LockedChapter().IsLocked());
    }

    [Fact]
    public void APaidPackCompletesTheOriginalPurchase()
    {
        LevelTests.OpenFromMainMenu("btnOffline");
        BuyInfo item = LockedChapter().UnlockChapterShopInfo.BuyInfo;
        ShopInfo pack = ShopInfoManager.GetSuitedShopInfo(ShopInfoManager.ShopType.SHOP_COIN.ToString(), item.Currency);
        SetCoins(0);
        string done = null;
        Payment.SetPaidForTest(true);
        try
        {
            BuyInfoModel.Buy(item, null, msg => done = msg, null);
            GameHost.Click("btnConfirm");
        }
        finally
        {
            // Runs even if a click throws, so later tests do not see a paid state.
            Payment.SetPaidForTest(false);
        }
        Assert.NotNull(done);
        // The pack's coins arrive and the chapter price is taken from them; e.g. a 1000-coin pack
        // and an 800-coin chapter leave 200.
        Assert.Equal(pack.BuyInfo.ItemCount - item.Currency, GameSettings.CountCoin);
    }

    [Fact]
    public void AnUnpaidRMBItemShowsTheFailureDialog()
    {
        LevelTests.OpenFromMainMenu("btnOffline");
        bool failed = false;
        // The third shop entry's item is bought without payment succeeding; the common dialog's
        // title shows text 498.
        BuyInfoModel.Buy(ShopInfoData.datas[2].BuyInfo, null, msg => { }, go => failed = true);
        Assert.Equal(i18n.GetString(498), EngineHost.FindActive("DialogCommon(Clone)/labTitle").GetComponent<UILabel>().text);
        GameHost.Click("btnCancel");
        Assert.True(failed);
    }

    [Fact]
    public void TheCoinShopListsPacksAndAPackGoesToBilling()
    {
        LevelTests.OpenFromMainMenu("btnOffline");
        GameHost.Click("btnCoinShop");
        DrawerAnimationWidget panel = EngineHost.FindActive("ViewLevel(Clone)/titleBar/panelCoinShop").GetComponent<DrawerAnimationWidget>();
        // When the shop is open, the drawer's anchor offset equals positionOffSetIn.
        Assert.Equal(panel.positionOffSetIn, panel.GetComponent<UIAnchor>().pixelOffset);
        ShopInfo pack = FirstPack(ShopInfoManager.ShopType.SHOP_COIN.ToString());
        // The first coin pack's amount is listed as "x" followed by the amount.
        Assert.Contains("x" + pack.GoodAmountOrId, GameHost.Screen());

        int coins = GameSettings.CountCoin;
        // A pack goes to the common payment dialog; cancelling it leaves the coin count unchanged.
        GameHost.Click("ItemNewStoreGoodsCoin(Clone)");
        Assert.NotNull(EngineHost.FindActive("DialogCommon(Clone)"));
        GameHost.Click("btnCancel");
        Assert.Equal(coins, GameSettings.CountCoin);

        // Back closes the open shop panel first
        GameHost.Click("btnBack");
        // The panel has moved off its open offset, and the scene is still CommonScene.
        Assert.NotEqual(panel.positionOffSetIn, panel.GetComponent<UIAnchor>().pixelOffset);
        Assert.Equal("CommonScene", Application.loadedLevelName);
    }

    [Fact]
    public void GetItemAddsCoinsAndN2OOfPacks()
    {
        LevelTests.OpenFromMainMenu("btnOffline");
        BuyInfo coinPack = FirstPack(ShopInfoManager.ShopType.SHOP_COIN.ToString()).BuyInfo;
        BuyInfo n2oPack = FirstPack(ShopInfoManager.ShopType.SHOP_N2O.ToString()).BuyInfo;
        int coins = GameSettings.CountCoin;
        int n2o = GameSettings.CountN2O;
        // GetItem adds each pack's ItemCount directly, with no payment step.
        BuyInfoModel.GetItem(coinPack);
        BuyInfoModel.GetItem(n2oPack);
        Assert.Equal(coins + coinPack.ItemCount, GameSettings.CountCoin);
        Assert.Equal(n2o + n2oPack.ItemCount, GameSettings.CountN2O);
    }
}
