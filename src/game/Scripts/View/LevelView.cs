using System.Collections.Generic;
using UnityEngine;

public class LevelView : AbstractView
{
	public UIEventListener.VoidDelegate delSelectPrev;
	public UIEventListener.VoidDelegate delSelectNext;
	public UIEventListener.VoidDelegate delShowCarSelect;
	public UIEventListener.VoidDelegate delBack;
	public UIEventListener.VoidDelegate delFreeCoins;
	public CommonController commonController;
	public LevelController levelController;
	public GameObject viewScroll;
	public GameObject itemGrid;
	public AudioClip soundContinue;
	public NewTitleBarInfoWidget titleBar;
	public LabelButtonWidget btnPrev;
	public LabelButtonWidget btnNext;
	public LabelButtonWidget btnFreeCoins;
	public UILabel labelIndexTip;
	//新章节提示
	public GameObject panelChapterNew;

	private List<ItemChapterWidget> itemChapterList = new List<ItemChapterWidget>();

	public bool IsMoveable { get; set; }

	public bool IsChapterNewShow
	{
		set { panelChapterNew.SetActive(value); }
	}

	public void SetNeededController(AbstractController controller, CommonController commonController)
	{
		btnPrev.SetDelegate(delSelectPrev);
		btnNext.SetDelegate(delSelectNext);
		btnFreeCoins.SetDelegate(delFreeCoins);
		titleBar.btnBack.SetDelegate(delBack);
		titleBar.SetNeededController(controller, commonController);
	}

	public void Init()
	{
		if (itemChapterList.Count == 0)
		{
			//宝库(考试)之前的章节
			for (int i = 0; i < LevelInfoManager.GetExamChapter().Id; i++)
			{
				itemChapterList.Add(ItemChapterWidget.Create(this, itemGrid, i, levelController, SceneConstant.CommonController,
					delShowCarSelect, null, Refresh, null, RefreshAllItems));
			}
		}
		ShowPage();
		titleBar.UpdateData();
		IsMoveable = true;
	}

	public ItemChapterWidget GetItemChapterWidget(int index)
	{
		return itemChapterList[index];
	}

	public void StartUpdateLevelPageIndex(int direction, int? distance)
	{
		ShowPage();
	}

	private void ShowPage()
	{
		int page = GameSettings.IndexLevelPage;
		foreach (ItemChapterWidget item in itemChapterList)
		{
			item.Hide();
		}
		itemChapterList[page].Show();
		viewScroll.transform.localPosition = new Vector3(-ItemChapterWidget.WIDTH * page * Constant.ratioWidth, 0, 0);
		UpdateIndexTip();
	}

	private void RefreshAllItems(GameObject go)
	{
		foreach (ItemChapterWidget itemChapter in itemChapterList)
		{
			foreach (NewItemLevelWidget item in itemChapter.NewItemLevelList)
			{
				item.UpdateInfo();
			}
		}
		ShowPage();
	}

	public void MoveOut()
	{
		IsMoveable = false;
	}

	public void Resume()
	{
		RefreshAllItems(null);
		titleBar.UpdateData();
		viewScroll.GetComponent<UIDraggablePanel>().enabled = true;
		IsMoveable = true;
	}

	public void Refresh(GameObject go)
	{
		titleBar.UpdateData();
	}

	public void UpdateIndexTip()
	{
		int page = GameSettings.IndexLevelPage;
		labelIndexTip.text = (page + 1) + "/" + itemChapterList.Count;
		btnPrev.gameObject.SetActive(page > 0);
		btnNext.gameObject.SetActive(page < itemChapterList.Count - 1);
	}
}
