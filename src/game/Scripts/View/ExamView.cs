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

    private int indexPage;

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
        indexPage = GameSettings.IndexExamPage;
        ShowPage();
        titleBar.UpdateData();
    }

    private void SelectPrev(GameObject button)
    {
        if (indexPage > 0)
        {
            indexPage--;
            ShowPage();
        }
    }

    private void SelectNext(GameObject button)
    {
        if (indexPage < itemExamList.Count - 1)
        {
            indexPage++;
            ShowPage();
        }
    }

    private void ShowPage()
    {
        GameSettings.IndexExamPage = indexPage;
        for (int i = 0; i < itemExamList.Count; i++)
        {
            itemExamList[i].gameObject.SetActive(i == indexPage);
        }
        viewScroll.transform.localPosition = new Vector3(-ItemExamWidget.WIDTH * indexPage * Constant.ratioWidth, 0, 0);
        UpdateIndexTip();
    }

    public void Refresh(GameObject go)
    {
        titleBar.UpdateData();
    }

    public void UpdateIndexTip()
    {
        labelIndexTip.text = (indexPage + 1) + "/" + itemExamList.Count;
        btnPrev.gameObject.SetActive(indexPage > 0);
        btnNext.gameObject.SetActive(indexPage < itemExamList.Count - 1);
    }
}
