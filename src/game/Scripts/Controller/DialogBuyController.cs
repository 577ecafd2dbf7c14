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
		btnConfirm.SetLabel(914);
		btnConfirm.SetDelegate(Confirm);
		btnCancel.SetLabel(915);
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
}
