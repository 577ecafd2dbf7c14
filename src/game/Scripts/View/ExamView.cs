using System.Collections.Generic;
using UnityEngine;

public class ExamView : AbstractView
{
	public UIEventListener.VoidDelegate delShowCarSelect;
	public UIEventListener.VoidDelegate delBack;
	public GameObject viewScroll;
	public GameObject itemGrid;
	public NewTitleBarInfoWidget titleBar;
	public LabelButtonWidget btnPrev;
	public LabelButtonWidget btnNext;
	public UILabel labelIndexTip;

	private List<ItemExamWidget> itemExamList = new List<ItemExamWidget>();

	void Start()
	{
		btnPrev.SetDelegate(SelectPrev);
		btnNext.SetDelegate(SelectNext);
	}

	public void SetNeededController(AbstractController controller, CommonController commonController)
	{
		titleBar.btnBack.SetDelegate(delBack);
		titleBar.SetNeededController(controller, commonController);
	}

	public void Init(AbstractController controller, CommonController commonController)
	{
		if (itemExamList.Count == 0)
		{
			for (int i = 0; i < LevelInfoManager.GetExamChapter().LevelInfos.Count; i++)
			{
				itemExamList.Add(ItemExamWidget.Create(this, itemGrid, i, controller, commonController, delShowCarSelect, Refresh));
			}
		}
		else
		{
			foreach (ItemExamWidget item in itemExamList)
			{
				item.ShowInfo();
			}
		}
		ShowPage();
		titleBar.UpdateData();
	}

	private void SelectPrev(GameObject button)
	{
		if (GameSettings.IndexExamPage > 0)
		{
			GameSettings.IndexExamPage--;
			ShowPage();
		}
	}

	private void SelectNext(GameObject button)
	{
		if (GameSettings.IndexExamPage < itemExamList.Count - 1)
		{
			GameSettings.IndexExamPage++;
			ShowPage();
		}
	}

	private void ShowPage()
	{
		int page = GameSettings.IndexExamPage;
		for (int i = 0; i < itemExamList.Count; i++)
		{
			itemExamList[i].gameObject.SetActive(i == page);
		}
		viewScroll.transform.localPosition = new Vector3(-ItemExamWidget.WIDTH * page * Constant.ratioWidth, 0, 0);
		UpdateIndexTip();
	}

	public void Refresh(GameObject go)
	{
		titleBar.UpdateData();
	}

	public void UpdateIndexTip()
	{
		int page = GameSettings.IndexExamPage;
		labelIndexTip.text = (page + 1) + "/" + itemExamList.Count;
		btnPrev.gameObject.SetActive(page > 0);
		btnNext.gameObject.SetActive(page < itemExamList.Count - 1);
	}
}
