using UnityEngine;

// Lacking coins: the item (title) and its price, the suggested coin pack and its price, the hint, confirm or cancel.
public class DialogBuyController : DialogCommonController
{
	public UILabel labelCurrency;
	public UILabel labelSuggest;
	public UILabel labelSuggestCurrency;

	public void Init(string desc, int currency, ShopInfo suggest, UIEventListener.VoidDelegate confirm, UIEventListener.VoidDelegate cancel, int hintId)
	{
		Init(desc, i18n.GetString(hintId), confirm, cancel);
		labelCurrency.text = currency.ToString();
		labelSuggest.text = BuyInfoModel.GetItemName(suggest.BuyInfo);
		labelSuggestCurrency.text = string.Format(i18n.GetString(496), (float)suggest.PharseCurrency / 100);
	}
}
