/*
 * Runs one purchase at a time, paid either with real money through Payment or with in-game coins,
 * and keeps the request and its callbacks in static fields that every method here reads. Buy
 * stores the request and sends real-money buys to Pay, whose result returns through
 * PayConfirmResult, and coin buys to BuyConfirm, which deducts coins directly. Both paths end in
 * BuyConfirmResult, which grants the item and calls the success callback, or handles the failure.
 * When coins run short, a suggested coin pack is bought through a nested inner Buy, and
 * BuyLackCurrencySuccess then retries the saved original request.
 */
using UnityEngine;

public class BuyInfoModel
{
    /// <summary>
    /// The purchase being processed now; every Buy call replaces it, inner coin-pack buys included.
    /// </summary>
    private static BuyInfo buyInfo;

    /// <summary>
    /// Its child UIPanel parents every dialog; when this is null the dialogs get a null parent.
    /// </summary>
    private static AbstractController parentController;

    /// <summary>
    /// Callbacks of the latest Buy call; during a coin top-up the success callback is
    /// BuyLackCurrencySuccess rather than the caller's.
    /// </summary>
    private static Constant.VoidStringDelegate delAfterSuccess;

    private static UIEventListener.VoidDelegate delAfterFail;

    /// <summary>
    /// Incremented on each retry of the original purchase and reset to 0 by an outer Buy.
    /// </summary>
    private static int enoughTime = 0;

    /// <summary>
    /// True once a bought coin pack still left too few coins; the next shortage then skips the
    /// offer dialog and buys another pack at once.
    /// </summary>
    private static bool lackAgain = false;

    /// <summary>
    /// Coin pack suggested for the current shortfall, picked by ShopInfoManager from the missing
    /// amount.
    /// </summary>
    private static ShopInfo shopInfo = null;

    /// <summary>
    /// The outer request and its callbacks, saved only when Buy is not an inner call, so they
    /// survive inner buys that overwrite the fields above.
    /// </summary>
    private static BuyInfo buyInfoOriginal;

    private static Constant.VoidStringDelegate delAfterSuccessOriginal;

    private static UIEventListener.VoidDelegate delAfterFailOriginal;

    /// <summary>
    /// 购买道具
    /// </summary>
    /// <param name="info">购买信息</param>
    /// <param name="parent">父控制器</param>
    /// <param name="delAfterSuccess">购买成功后委托</param>
    /// <param name="delAfterFail">购买失败后委托</param>
    public static void Buy(BuyInfo info, AbstractController parent,
        Constant.VoidStringDelegate delAfterSuccessNew, UIEventListener.VoidDelegate delAfterFailNew,bool isInnerBuy = false)
    {
        // An outer real-money buy first tries to cancel any payment in progress (skipped when the
        // pay way is 524288); if that cancel fails, the request is rejected through the failure
        // callback.
        if (info.TypeCurrency == 0 && !isInnerBuy && Payment.CurrentPayWay != 524288 && !Payment.CancelPay())
        {
            Debug.Log("Has payment in processing....");
            if (delAfterFailNew != null)
            {
                delAfterFailNew(null);
            }
            return;
        }
        else if (Payment.IsPaying() && Payment.CurrentPayWay == 524288)
        {
            Debug.Log("Has payment in processing....");
            if (delAfterFailNew != null)
            {
                delAfterFailNew(null);
            }
            Payment.PayPlugin.Pay(info.Id);
            return;
        }

        // From here on, every other method reads these fields, so a new Buy call takes over any
        // flow already running.
        buyInfo = info;
        parentController = parent;
        BuyInfoModel.delAfterSuccess = delAfterSuccessNew;
        BuyInfoModel.delAfterFail = delAfterFailNew;
        Debug.Log("buyinfo : name :" + info.Name);

        // Inner calls (coin-pack buys and retries) keep the saved original and the counters; only
        // an outer call resets them.
        if (!isInnerBuy)
        {
            enoughTime = 0;
            lackAgain = false;
            buyInfoOriginal = buyInfo;
            delAfterSuccessOriginal = BuyInfoModel.delAfterSuccess;
            delAfterFailOriginal = BuyInfoModel.delAfterFail;
        }

        Debug.Log("delAfterSuccess : " + delAfterSuccess.Method.ToString() + " , delAfterSuccessOriginal : "
            + delAfterSuccessOriginal.Method.ToString());

        if (info != null)
        {
            // Real money skips the confirm step unless Payment asks for it; even then BuyConfirm
            // sends type 0 on to Pay.
            if (buyInfo.TypeCurrency == 0 && !Payment.NeedShowConfirmDialog())
            {
                Pay();
            }
            else
            {
                BuyConfirm(null);
            }
        }
        else
        {
            if (delAfterSuccess != null)
            {
                delAfterSuccess(null);
            }
        }

    }

    protected static void BuyConfirm(UnityEngine.GameObject button)
    {
        Debug.Log("Buy Confirm =====================");
        bool isPaySuccess = false;
        int payCode = 0;
        int cost = buyInfo.Currency;

        // Any TypeCurrency other than 0 or 1 reaches BuyConfirmResult with isPaySuccess false and
        // payCode 0, so it ends in a failure dialog.
        if (buyInfo.TypeCurrency == 1)
        {
            isPaySuccess = GameSettings.SubCountCoin(cost);
            if (!isPaySuccess)
            {
                // This code marks a coin shortage; BuyConfirmResult sends it to the top-up flow.
                payCode = -200000000;
            }
            else
            {
                UMengConstant.Buy(buyInfo.Name, 1, cost);
            }
        }
        else if (buyInfo.TypeCurrency == 0)
        {
            Pay();
            return;
        }
        Debug.Log("isPaySuccess : " + isPaySuccess);
        BuyConfirmResult(isPaySuccess, payCode);
    }

    /// <summary>
    /// Confirm buys the suggested pack through BuyLackCurrencyConfirm; cancel reports failure.
    /// </summary>
    private static void ShowDialogLackCoinFirst(BuyInfo orgInfo, ShopInfo suggest)
    {
        UnityEngine.GameObject parent = null;
        if (parentController != null)
        {
            parent = parentController.gameObject.GetComponentInChildren<UIPanel>().gameObject;
        }
        ComponentConstant.CreateBuyDialog(SceneConstant.CommonController,
            parent, parentController,
            GetItemName(orgInfo), orgInfo.Currency, suggest,
            new UIEventListener.VoidDelegate(BuyLackCurrencyConfirm), new UIEventListener.VoidDelegate(BuyLackCurrencyCancel)
            , 5);
    }

    /// <summary>
    /// Shown when a bought pack still left too few coins; confirm retries the original item, and
    /// because lackAgain is set, that retry goes straight to buying the next pack.
    /// </summary>
    private static void ShowDialogLackCoinAgain(BuyInfo orgInfo)
    {
        UnityEngine.GameObject parent = null;
        if (parentController != null)
        {
            parent = parentController.gameObject.GetComponentInChildren<UIPanel>().gameObject;
        }
        string desc = orgInfo.Name + string.Format(i18n.GetString(521), shopInfo.GoodAmountOrId);
        // Example: the item costs 500 and the player holds 320, so a pack covering 180 coins is
        // requested.
        int cost = orgInfo.Currency - GameSettings.CountCoin;
        shopInfo = ShopInfoManager.GetSuitedShopInfo(ShopInfoManager.ShopType.SHOP_COIN.ToString(), cost);

        ComponentConstant.CreateBuyDialog(SceneConstant.CommonController,
               parent, parentController, desc, orgInfo.Currency, shopInfo,
            new UIEventListener.VoidDelegate(ContinueBuyItemConfirm), new UIEventListener.VoidDelegate(ContinueBuyItemCancel)
            , 5);
    }

    private static void ShowDialogLackCoinFailed(int payCode, BuyInfo orgInfo, ShopInfo suggest)
    {
        UnityEngine.GameObject parent = null;
        if (parentController != null)
        {
            parent = parentController.gameObject.GetComponentInChildren<UIPanel>().gameObject;
        }
        string desc = GetItemName(orgInfo) + string.Format(i18n.GetString(522), payCode);

        // Confirm re-runs BuyConfirm on the current buyInfo, which may be the coin pack rather
        // than the original item.
        ComponentConstant.CreateBuyDialog(SceneConstant.CommonController,
               parent, parentController, desc, orgInfo.Currency, suggest,
            new UIEventListener.VoidDelegate(BuyConfirm), new UIEventListener.VoidDelegate(BuyCancel)
            , 504);
    }

    private static void ShowDialogRMBFailed(int payCode, BuyInfo orgInfo)
    {
        UnityEngine.GameObject parent = null;
        if (parentController != null)
        {
            parent = parentController.gameObject.GetComponentInChildren<UIPanel>().gameObject;
        }
        string title = i18n.GetString(498);
        string desc = string.Format(i18n.GetString(499), GetItemName(orgInfo), payCode);
        // Confirm calls BuyConfirm, which for real money calls Pay again with the same id.
        ComponentConstant.CreateDialog(SceneConstant.CommonController,
            parent, parentController, title, desc,
            new UIEventListener.VoidDelegate(BuyConfirm), new UIEventListener.VoidDelegate(BuyCancel));
    }

    /// <summary>
    /// Shared endpoint for the results of both coin and real-money purchases.
    /// </summary>
    public static void BuyConfirmResult(bool isPaySuccess, int payCode)
    {
        if (isPaySuccess)
        {
            // GetItem credits the goods even when no success callback is set.
            string msg = GetItem(buyInfo);
            if (delAfterSuccess != null)
            {
                if (buyInfo.TypeCurrency == 1)
                {
                    UMengConstant.OnEvent("Exchange", buyInfo.GID.ToString());
                }
                delAfterSuccess(msg);
            }
        }
        else
        {
            // The first shortage shows the pack offer; after a pack was already bought, lackAgain
            // makes it buy the next pack without asking.
            if (payCode == -200000000)
            {
                int cost = buyInfo.Currency - GameSettings.CountCoin;
                shopInfo = ShopInfoManager.GetSuitedShopInfo(ShopInfoManager.ShopType.SHOP_COIN.ToString(), cost);
                if (lackAgain)
                {
                    BuyLackCurrencyConfirm(null);
                }
                else
                {
                    ShowDialogLackCoinFirst(buyInfoOriginal, shopInfo);
                }
                return;
            }

            // This code is handled as a user cancel: the failure callback runs and no dialog is
            // shown.
            if (payCode == -100000000)
            {
                BuyCancel(null);
                return;
            }

            // The dialog is chosen by the original request's currency, so a failed real-money pack
            // buy during a coin top-up shows the coin-failure dialog.
            if (buyInfoOriginal.TypeCurrency == 0)
            {
                ShowDialogRMBFailed(payCode, buyInfoOriginal);
            }
            else
            {
                ShowDialogLackCoinFailed(payCode, buyInfoOriginal, shopInfo);
            }
        }
    }

    /// <summary>
    /// Every result sets FirstPay to -1, so the pay-way switch offer can appear only on the first
    /// result after FirstPay is 1.
    /// </summary>
    public static void PayConfirmResult(bool isPaySuccess, int payCode)
    {
        if (GameSettings.FirstPay == 1 && Payment.NeedChangePayWay() && Payment.current3rdPayID != 1024
            && !isPaySuccess && GameSettings.PayWay == 1)
        {
            GameSettings.FirstPay = -1;
            CommonController commonController = SceneConstant.CommonController;
            string title = i18n.GetString(269);
            string desc = i18n.GetString(270);
            UnityEngine.GameObject parent = null;
            if (parentController != null)
            {
                parent = parentController.gameObject.GetComponentInChildren<UIPanel>().gameObject;
            }
            ComponentConstant.CreateDialog(commonController,
                parent, parentController, title, desc,
                new UIEventListener.VoidDelegate(ChangePayWay), new UIEventListener.VoidDelegate(BuyCancel));
        }
        else
        {
            GameSettings.FirstPay = -1;
            BuyConfirmResult(isPaySuccess, payCode);
        }
    }

    /// <summary>
    /// Setting PayWay to 0 keeps the switch offer from appearing again, because that offer requires
    /// PayWay 1.
    /// </summary>
    protected static void ChangePayWay(UnityEngine.GameObject obj)
    {
        Payment.SetActivePlugin(ShopInfoManager.savedPayWay);
        GameSettings.PayWay = 0;
        Pay();
    }

    protected static void BuyCancel(UnityEngine.GameObject button)
    {
        if (delAfterFail != null)
        {
            delAfterFail(null);
        }
    }

    private static void Pay()
    {
        // Creates the ObjPay prefab instance when no object tagged ObjPay exists, before handing
        // the id to Payment.
        if (!UnityEngine.GameObject.FindGameObjectWithTag("ObjPay"))
        {
            UnityEngine.GameObject payObj =
            (UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Prefab/Component/ObjPay"));
            payObj.name = "ObjPay";
        }

        Payment.Pay(buyInfo.Id, PayConfirmResult);
    }

    // success first lack
    protected static void BuyLackCurrencyConfirm(UnityEngine.GameObject button)
    {
        Debug.Log("Change backup");
        Buy(shopInfo.BuyInfo, parentController,
             new Constant.VoidStringDelegate(BuyLackCurrencySuccess), delAfterFail, true);
    }

    protected static void BuyLackCurrencySuccess(string msg)
    {
        // here must be refrest
        NewTitleBarInfoWidget.UpdateDataAfterGetReward();

        // With enough coins, the original item is retried. On channel "1030" the flow instead ends
        // with a failure callback and a toast showing the coins received; other channels offer
        // another pack.
        if (GameSettings.CountCoin >= buyInfoOriginal.Currency)
        {
            Debug.Log("BuyLackCurrencySuccess : isEnough");
            lackAgain = false;
            BuyItemEnough(null);
        }
        else
        {
            if (Payment.GetWMChannelID().Equals("1030"))
            {
                BuyCancel(null);
                ToastWidget.Toast(string.Format(i18n.GetString(453), shopInfo.BuyInfo.ItemCount));
            }
            else
            {
                lackAgain = true;
                ShowDialogLackCoinAgain(buyInfoOriginal);
            }
        }
    }

    protected static void BuyLackCurrencyCancel(UnityEngine.GameObject button)
    {
        BuyCancel(button);
    }

    /// <summary>
    /// Retries as an inner call with the original callbacks restored, so the result reaches the
    /// first caller.
    /// </summary>
    protected static void BuyItemEnough(UnityEngine.GameObject button)
    {
        Debug.Log("Buy item enough");
        enoughTime++;
        Buy(buyInfoOriginal, parentController,
        delAfterSuccessOriginal,delAfterFailOriginal, true);
    }

    protected static void ContinueBuyItemConfirm(UnityEngine.GameObject button)
    {
        // check if enough again
        Debug.Log("ContinueBuyItemConfirm lack again");
        Buy(buyInfoOriginal, parentController,
            delAfterSuccessOriginal, delAfterFailOriginal, true);
    }

    protected static void ContinueBuyItemCancel(UnityEngine.GameObject button)
    {
        // Failure goes to the original caller's callback, not to the inner pack buy's callback.
        if (delAfterFailOriginal != null)
        {
            delAfterFailOriginal(null);
        }
    }

    /// <summary>
    /// Coin and N2O names are localized formats that include ItemCount; other types use Name.
    /// Unlike GetItem, this grants nothing.
    /// </summary>
    public static string GetItemName(BuyInfo info)
    {


        Debug.Log("Get item");
        string ret = string.Empty;
        switch (info.TypeItem)
        {
            case TypeInfoData.T_COIN:
                {
                    ret = string.Format(i18n.GetString(450), info.ItemCount);
                    break;
                }
            case TypeInfoData.T_N2O:
                {
                    ret = string.Format(i18n.GetString(454), info.ItemCount);
                    break;
                }
            default:
                {
                    ret = info.Name;
                    break;
                }
        }

        return ret;
    }
    /// <summary>
    /// Only coin and N2O are credited here; other types just return Desc.
    /// </summary>
    public static string GetItem(BuyInfo info)
    {
        Debug.Log("Get item");
        string ret = string.Empty;
        switch (info.TypeItem)
        {
            case TypeInfoData.T_COIN:
                {
                    GameSettings.AddCountCoin(info.ItemCount);
                    ret = string.Format(i18n.GetString(453), info.ItemCount);
                    break;
                }
            case TypeInfoData.T_N2O:
                {
                    GameSettings.AddCountN2O(info.ItemCount);
                    ret = string.Format(i18n.GetString(457), info.ItemCount);
                    break;
                }
            default:
                {
                    ret = info.Desc;
                    break;
                }
        }
        return ret;
    }

    /// <summary>
    /// Returns the purchase in progress, which during a top-up is the coin pack.
    /// </summary>
    public static BuyInfo getCurrentPayInfo()
    {
        return buyInfo;
    }
}
