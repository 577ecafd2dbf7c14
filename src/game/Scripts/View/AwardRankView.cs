using System;
using UnityEngine;

/// <summary>
/// 奖励赛界面：每个赛事一页，排名表，领奖信息
/// </summary>
public class AwardRankView : AbstractView
{
	public UIEventListener.VoidDelegate delBack;
	public UIEventListener.VoidDelegate delRank;
	public UIEventListener.VoidDelegate delClaimOk;

	public GameObject viewScroll;
	public GameObject itemGrid;
	public UILabel labelIndex;
	public LabelButtonWidget btnPrev;
	public LabelButtonWidget btnNext;
	public LabelButtonWidget btnBack;
	public LabelButtonWidget btnRank;
	public MatchDataProvider tableRank;
	public GameObject panWaiting;

	// 领奖信息：真实姓名、电话
	public UILabel labelRealName;
	public UILabel labelPhone;
	public LabelButtonWidget btnClaimOk;
	public LabelButtonWidget btnClaimCancel;

	public void Init()
	{
		btnPrev.SetDelegate(ShowPrev);
		btnNext.SetDelegate(ShowNext);
		btnBack.SetDelegate(delBack);
		btnRank.SetDelegate(delRank);
		btnClaimOk.SetDelegate(delClaimOk);
		btnClaimCancel.SetDelegate(HideClaim);
	}

	public void ShowWaiting(bool show)
	{
		panWaiting.SetActive(show);
	}

	public void ShowClaim(bool show)
	{
		labelRealName.gameObject.SetActive(show);
		labelPhone.gameObject.SetActive(show);
		btnClaimOk.gameObject.SetActive(show);
		btnClaimCancel.gameObject.SetActive(show);
		if (show)
		{
			labelRealName.text = GameSettings.RealName;
			labelPhone.text = GameSettings.PhoneNumber;
		}
	}

	private void HideClaim(GameObject go)
	{
		ShowClaim(false);
	}

	private void ShowPrev(GameObject go)
	{
		ShowPage(AwardRankManager.Instance.CurrentItem - 1);
	}

	private void ShowNext(GameObject go)
	{
		ShowPage(AwardRankManager.Instance.CurrentItem + 1);
	}

	/// <summary>
	/// 滚动到第index个赛事
	/// </summary>
	public void ShowPage(int index)
	{
		int count = AwardRankManager.Instance.Count;
		if (index < 0 || index >= count)
		{
			return;
		}
		Vector3 pos = viewScroll.transform.localPosition;
		viewScroll.transform.localPosition = new Vector3(-ItemAwardRankWidget.WIDTH * index * Constant.ratioWidth, pos.y, pos.z);
		UpdateIndexTip();
	}

	/// <summary>
	/// 按滚动位置更新当前赛事和页码
	/// </summary>
	public void UpdateIndexTip()
	{
		int count = AwardRankManager.Instance.Count;
		int index = (int)Math.Round(-viewScroll.transform.localPosition.x / (ItemAwardRankWidget.WIDTH * Constant.ratioWidth));
		index = Math.Max(0, Math.Min(index, count - 1));
		AwardRankManager.Instance.CurrentItem = index;
		labelIndex.text = count == 0 ? string.Empty : (index + 1) + "/" + count;
	}
}
