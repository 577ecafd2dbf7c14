/*
 * Top bar showing the coin and N2O counts, two shop drawers, and class and double-line buttons
 * that screens switch on. Awake registers every instance in a static list, so
 * UpdateDataAfterGetReward can refresh all live bars at once. SetNeededController fills the coin
 * and N2O drawers from ShopInfoData once per instance, and each goods item gets UpdateData as its
 * callback. Opening one shop drawer slides the other out.
 */
using System.Collections.Generic;
using UnityEngine;

public class NewTitleBarInfoWidget : MonoBehaviour
{
    //every live title bar, refreshed after a reward
    private static List<NewTitleBarInfoWidget> titleBars = new List<NewTitleBarInfoWidget>();

    public UILabel labelCoin;
    public UILabel labelN2O;
    public LabelButtonWidget btnCoinShop;
    public LabelButtonWidget btnN2OShop;
    public DrawerAnimationWidget panelN2OShop;
    public DrawerAnimationWidget panelCoinShop;
    public LabelButtonWidget btnBack;
    public LabelButtonWidget btnDoubleLine;
    public LabelButtonWidget btnS;
    public LabelButtonWidget btnA;
    public LabelButtonWidget btnB;
    public LabelButtonWidget btnC;

    private bool isShopFilled;

    void Awake()
    {
        titleBars.Add(this);
        btnCoinShop.SetDelegate(ShowCoinShop);
        btnN2OShop.SetDelegate(ShowN2OShop);
        UpdateData();
    }

    public static void UpdateDataAfterGetReward()
    {
        // Walks backwards so RemoveAt does not skip the next entry. A destroyed bar tests false
        // under Unity's object check and is dropped here.
        for (int i = titleBars.Count - 1; i >= 0; i--)
        {
            if (titleBars[i])
            {
                titleBars[i].UpdateData();
            }
            else
            {
                titleBars.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// The GameObject parameter gives this method the VoidDelegate shape, so it can be passed as a
    /// click callback; the counts come from GameSettings.
    /// </summary>
    public void UpdateData(GameObject go = null)
    {
        labelCoin.text = GameSettings.CountCoin.ToString();
        labelN2O.text = GameSettings.CountN2O.ToString();
    }

    public void HideAllPanels()
    {
        panelCoinShop.Out();
        panelN2OShop.Out();
    }

    private void ShowCoinShop(GameObject button)
    {
        panelN2OShop.Out();
        panelCoinShop.In();
    }

    private void ShowN2OShop(GameObject button)
    {
        panelCoinShop.Out();
        panelN2OShop.In();
    }

    public void SetNeededController(AbstractController controller, CommonController commonController)
    {
        // isShopFilled keeps a second call from adding the goods items again.
        if (!isShopFilled)
        {
            FillShop(controller, panelCoinShop.gameObject, ShopInfoManager.ShopType.SHOP_COIN.ToString());
            FillShop(controller, panelN2OShop.gameObject, ShopInfoManager.ShopType.SHOP_N2O.ToString());
            isShopFilled = true;
        }
    }

    private void FillShop(AbstractController controller, GameObject panel, string shopType)
    {
        // index counts only matching entries, so each drawer's items are numbered 0, 1, 2 whatever
        // their place in ShopInfoData.
        int index = 0;
        foreach (ShopInfo info in ShopInfoData.datas)
        {
            if (info.ShopType.Equals(shopType))
            {
                ItemNewStoreGoodsWidget.Create(controller, panel, info, index, UpdateData);
                index++;
            }
        }
    }

    public void SetChangeClass(UIEventListener.VoidDelegate c, UIEventListener.VoidDelegate b, UIEventListener.VoidDelegate a, UIEventListener.VoidDelegate s)
    {
        // Shows all four class buttons and wires them; callers pass the delegates in C, B, A, S
        // order.
        btnC.gameObject.SetActive(true);
        btnB.gameObject.SetActive(true);
        btnA.gameObject.SetActive(true);
        btnS.gameObject.SetActive(true);
        btnC.SetDelegate(c);
        btnB.SetDelegate(b);
        btnA.SetDelegate(a);
        btnS.SetDelegate(s);
    }

    public void SetStateDoubleLine(string line1, string line2, UIEventListener.VoidDelegate del)
    {
        btnDoubleLine.gameObject.SetActive(true);
        btnDoubleLine.SetLabel(line1 + "\n" + line2);
        btnDoubleLine.SetDelegate(del);
    }
}
