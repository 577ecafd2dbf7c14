/*
 * Shows a gift pack from a ShopInfo. Init fills the title, description, three goods lines and the
 * price button, and buying goes through BuyInfoModel.Buy. On success, every good is granted, the
 * pack is marked got, a toast is shown, the SetOnGiftGotHandler listener is notified and Back is
 * called. Back only runs the close callback and never calls Remove.
 */
using UnityEngine;

/// <summary>
/// 礼包对话框：显示礼包内容，购买后发放货物
/// </summary>
public class GiftDialogController : AbstractController
{
	public UILabel labTitle;
	public UILabel labDesc;
	public UILabel[] labGoods;
	public LabelButtonWidget btnBuy;
	public ImageButtonWidget btnClose;

	private ShopInfo shopInfo;
	private UIEventListener.VoidDelegate delClose;
	private UIEventListener.VoidDelegate delGiftGot;

	public void Init(ShopInfo info, UIEventListener.VoidDelegate close)
	{
		shopInfo = info;
		delClose = close;
		labTitle.text = i18n.GetString(info.GoodNameId);
		labDesc.text = i18n.GetString(info.DescId);
		ShowGood(labGoods[0], info.GoodType, info.GoodAmountOrId);
		ShowGood(labGoods[1], info.GoodType2, info.GoodAmountOrId2);
		ShowGood(labGoods[2], info.GoodType3, info.GoodAmountOrId3);
		// The price is stored in hundredths, so 600 is passed to string 496 as 6.0.
		btnBuy.SetLabel(string.Format(i18n.GetString(496), (float)info.PharseCurrency / 100));
		btnBuy.SetDelegate(Buy);
		btnClose.SetDelegate(Back);
	}

	public void SetOnGiftGotHandler(UIEventListener.VoidDelegate handler)
	{
		delGiftGot = handler;
	}

	/// <summary>
	/// amountOrId is a count for coins and N2O but a car id for cars. An RMB good hides its line
	/// instead of showing it.
	/// </summary>
	private void ShowGood(UILabel label, TypeInfo type, int amountOrId)
	{
		if (type.Id == TypeInfoData.T_RMB)
		{
			label.gameObject.SetActive(false);
		}
		else if (type.Id == TypeInfoData.T_CAR)
		{
			label.text = CarInfoManager.GetCarInfoById(amountOrId).CarName;
		}
		else
		{
			label.text = i18n.GetString(type.nameResId) + " x" + amountOrId;
		}
	}

	private void Buy(GameObject button)
	{
		BuyInfoModel.Buy(shopInfo.BuyInfo, this, BuySuccess, null, false);
	}

	private void BuySuccess(string msg)
	{
		GiveGood(shopInfo.GoodType, shopInfo.GoodAmountOrId);
		GiveGood(shopInfo.GoodType2, shopInfo.GoodAmountOrId2);
		GiveGood(shopInfo.GoodType3, shopInfo.GoodAmountOrId3);
		shopInfo.IsGot = true;
		ToastWidget.Toast(msg);
		if (delGiftGot != null)
		{
			delGiftGot(null);
		}
		// Runs after the gift handler, so that handler already sees the goods granted and IsGot
		// set to true.
		Back(null);
	}

	private void GiveGood(TypeInfo type, int amountOrId)
	{
		switch (type.Id)
		{
		// Any other type, RMB included, grants nothing here.
		case TypeInfoData.T_COIN: GameSettings.AddCountCoin(amountOrId); break;
		case TypeInfoData.T_N2O: GameSettings.AddCountN2O(amountOrId); break;
		case TypeInfoData.T_CAR: CarInfoManager.GetCarInfoById(amountOrId).UnlockCarImmediately(null); break;
		}
	}

	public override void Back(GameObject button)
	{
		if (delClose != null)
		{
			delClose(button);
		}
	}
}
