using System;
using UnityEngine;

// Lacking coins: the item and its price, the suggested coin pack and its price, confirm or cancel.
public class DialogBuyController : AbstractController
{
    public UILabel labelDesc;
    public UILabel labelCurrency;
    public UILabel labelSuggest;
    public UILabel labelSuggestCurrency;
    public UILabel labelHint;
    public LabelButtonWidget btnConfirm;
    public LabelButtonWidget btnCancel;

    private UIEventListener.VoidDelegate delConfirm;
    private UIEventListener.VoidDelegate delCancel;

    public void Init(string desc, int currency, ShopInfo suggest, UIEventListener.VoidDelegate confirm, UIEventListener.VoidDelegate cancel, int hintId)
    {
        delConfirm = confirm;
        delCancel = cancel;
        labelDesc.text = desc;
        labelCurrency.text = currency.ToString();
        labelSuggest.text = BuyInfoModel.GetItemName(suggest.BuyInfo);
        labelSuggestCurrency.text = string.Format(i18n.GetString(496), (float)suggest.PharseCurrency / 100);
        labelHint.text = i18n.GetString(hintId);
        btnConfirm.SetDelegate(Confirm);
        btnCancel.SetDelegate(Back);
    }

    private void Confirm(GameObject button)
    {
        Remove();
        if (delConfirm != null)
        {
            delConfirm(button);
        }
    }

    public override void Back(GameObject button)
    {
        Remove();
        if (delCancel != null)
        {
            delCancel(button);
        }
    }


    public static DialogBuyController Create(GameObject parent, AbstractController controller)
    {
        GameObject go = (GameObject)Instantiate(Resources.Load("Prefab/Dialog/DialogBuy"));
        if (parent == null)
        {
            parent = GameObject.FindGameObjectWithTag("PanelRoot");
        }
        go.transform.parent = parent.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = new Vector3(1, 1, 1);
        if (controller != null)
        {
            controller.PushView(go.GetComponent<DialogBuyController>());
        }
        return go.GetComponent<DialogBuyController>();
    }
}
