/*
 * Shows one coin or N2O store item and starts its purchase. Create picks the prefab from the
 * item's shop type, places it by index and calls Init, which caches the ShopInfo's BuyInfo and
 * fills the labels. ShowInfo uses a ProductInfo's price text when the pay way is PAY_WAY_INTOUCH
 * and a usable pay code is found; otherwise it uses the configured price. A tap sends BuyInfo to
 * BuyInfoModel.Buy, and on success the widget plays a sound, shows a toast and runs the caller's
 * refresh delegate.
 */
using UnityEngine;

/// <summary>
/// 商品项 
/// </summary>
public class ItemNewStoreGoodsWidget : AbstractWidget
{
    private const int PAY_WAY_INTOUCH = 524288;

    AbstractController mParentController;
    ShopInfo mShopInfo;
    BuyInfo mBuyInfo;
    int mIndex;
    UIEventListener.VoidDelegate mDelUpdateUI;
    int mResultBenefit;

    public UILabel labelItem;
    public UILabel labelPurchase;
    public GameObject widgetBenefit;
    public UILabel labelBenefitHint;
    public AudioClip soundBuySuccess;
    #region Unity lifecycle
    public override void Start()
    {
        base.Start();
        // The tap handler is registered in Start, so it exists only once Unity has started the
        // widget.
        SetDelegate(new UIEventListener.VoidDelegate(BuyRequest));
    }
    #endregion

    #region Buy

    void BuyRequest(GameObject button)
    {
        BuyInfoModel.Buy(mBuyInfo, mParentController, new Constant.VoidStringDelegate(BuySuccess), null, false);
    }

    void BuySuccess(string msg)
    {
        AudioUtil.PlaySoundEffect(soundBuySuccess);
        ToastWidget.Toast(GameObject.FindGameObjectWithTag("PanelRoot"), msg);
        // delUpdateUI must have been set through Init; if it is null, this call throws.
        mDelUpdateUI(null);
        Debug.Log("Buy Success");
    }

    #endregion

    #region Init

    public void Init(AbstractController parentController, ShopInfo shopInfo, int index, UIEventListener.VoidDelegate delUpdateUI)
    {
        mParentController = parentController;
        mShopInfo = shopInfo;
        mBuyInfo = shopInfo.BuyInfo;
        mIndex = index;
        mDelUpdateUI = delUpdateUI;

        ShowInfo();
    }

    private void ShowInfo()
    {
        // -1 means the item has no pay point, which skips the product lookup.
        int payCode = PaymentSettings.GetPayPointFromBuyID(mShopInfo.Id);

        ProductInfo product = null;
        if ((payCode != -1) && (Payment.CurrentPayWay == PAY_WAY_INTOUCH))
        {
            string code = ((PayAnd_Intouch)Payment.PayPlugin).GetPayCode(payCode);
            // A pay code of "0000" counts as absent and leaves product null.
            if (!code.Equals("0000"))
            {
                product = ProductInfoManager.GetInstance().GetProduct(code);
            }
        }

        if (product == null)
        {
            labelItem.text = "x" + mShopInfo.GoodAmountOrId;

            // PharseCurrency is divided by 100, so 600 is shown as 6.
            float money = (float)mShopInfo.PharseCurrency / 100;

            if (mShopInfo.Discount == null)
            {
                widgetBenefit.SetActive(false);
                if (Payment.CurrentPayWay == PAY_WAY_INTOUCH)
                {
                    labelPurchase.fontSize = 40;
                    labelPurchase.text = string.Format(i18n.GetString(496), "USD " + money);

                }
                else
                {
                    labelPurchase.text = string.Format(i18n.GetString(496), money);
                }
            }
            else
            {
                if (Payment.CurrentPayWay == PAY_WAY_INTOUCH)
                {
                    labelPurchase.fontSize = 40;
                    // The second argument is money * 10 / Discount: money 6 with Discount 8 gives
                    // 7.5. Because Discount is a float?, the result is nullable.
                    labelPurchase.text = string.Format(i18n.GetString(506), "USD " + money, money * 10 / mShopInfo.Discount);

                }
                else
                {
                    labelPurchase.text = string.Format(i18n.GetString(506), money, money * 10 / mShopInfo.Discount);
                }


            }

            // The benefit hint is filled even when widgetBenefit has been hidden above.
            labelBenefitHint.text = string.Format(i18n.GetString(327), mShopInfo.Discount);
        }
        else
        {
            labelItem.text = "x" + mShopInfo.GoodAmountOrId;

            if (mShopInfo.Discount == null)
            {
                widgetBenefit.SetActive(false);
                // The store's formatted price text replaces the configured amount.
                labelPurchase.text = string.Format(i18n.GetString(496), product.PriceWord);
            }
            else
            {
                labelPurchase.text = string.Format(i18n.GetString(496), product.PriceWord);
            }

            labelPurchase.fontSize = 40;
            labelBenefitHint.text = string.Format(i18n.GetString(327), mShopInfo.Discount);

        }
    }
    #endregion


    #region 静态方法

    /// <summary>
    /// 创建一个商品
    /// </summary>
    public static ItemNewStoreGoodsWidget Create(AbstractController parentController, GameObject parent, ShopInfo shopInfo, int index, UIEventListener.VoidDelegate delUpdateUI)
    {
        GameObject go;
        // Any other shop type returns null without creating anything, so callers must handle null.
        if (shopInfo.ShopType.Equals(ShopInfoManager.ShopType.SHOP_COIN.ToString()))
        {
            go = GameObject.Instantiate(Resources.Load("Prefab/Component/ItemNewStoreGoodsCoin")) as GameObject;
        }
        else if (shopInfo.ShopType.Equals(ShopInfoManager.ShopType.SHOP_N2O.ToString()))
        {
            go = GameObject.Instantiate(Resources.Load("Prefab/Component/ItemNewStoreGoodsN2O")) as GameObject;
        }
        else
        {
            return null;
        }
        Transform xf = go.transform;
        xf.parent = parent.transform;
        // Each index step moves the item 42 right and 158 up: index 0 sits at (-46, -170) and
        // index 1 at (-4, -12).
        xf.localPosition = new Vector3(-23 * 2 + index * 42, -170 + index * 158, 0);
        xf.localScale = new Vector3(1, 1, 1);
        xf.localEulerAngles = parent.transform.localEulerAngles;
        go.GetComponent<ItemNewStoreGoodsWidget>().Init(parentController, shopInfo, index, delUpdateUI);

        return go.GetComponent<ItemNewStoreGoodsWidget>();
    }
    #endregion
}
