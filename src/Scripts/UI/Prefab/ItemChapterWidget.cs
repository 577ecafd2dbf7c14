/*
 * Shows one chapter as a horizontally scrolled page in LevelView. Create places the page and calls
 * the long Init, which only stores references and callbacks. The content is built by the
 * parameterless Init, which Hide runs once on its first call. That build creates up to six level
 * items, sets the lock overlay, the titles and the badges, and binds three buttons: buy the
 * chapter, go to the exam scene, or jump back to the first unfinished unlocked chapter. The
 * ChapterInfo property resolves the chapter from the index on every access. Update tracks scroll
 * position for the index tip only while the view is moveable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

public class ItemChapterWidget : AbstractWidget
{

    /// <summary>
    /// Horizontal spacing between pages, scaled by Constant.ratioWidth in Create.
    /// </summary>
    public const int WIDTH = 1920;

    //ScrollView
    private GameObject viewScroll;
    //LevelView
    private LevelView view;

    //控件下标
    private int index;


    //这三个也有用，用于显示状态的
    public GameObject panLock;

    public GameObject mask;

    //名字
    public UILabel labelTitle;

    //介绍
    public UILabel labelDesc;

    //章节解锁关卡 元宝数额
    public UILabel labelCurrency;

    //章节解锁关卡 按钮
    public LabelButtonWidget btnBuyChapter;

    //下一章节 姓名及图片
    public UISprite imgExamBargeBackground;
    public UISprite imgExamBargeForeground;

    //下一章节 文字
    public UILabel labelExamHint;

    //下一章节 按钮
    public LabelButtonWidget btnLockChapter;

    //前一章节 姓名及图片
    public UISprite imgBackBargeBackground;
    public UISprite imgBackBargeForeground;

    //前一章节 文字
    public UILabel labelBackHint;

    //前一章节 按钮
    public LabelButtonWidget btnBackToUnlockedChapter;

    //赛车选择的回调函数
    private UIEventListener.VoidDelegate delShowCarSelect;

    //打开商店的回调函数
    private UIEventListener.VoidDelegate delShowStore;

    //刷新的回调函数
    private UIEventListener.VoidDelegate delRefresh;

    //刷新的回调函数
    private UIEventListener.VoidDelegate delUnlockAllPages;

    private UIEventListener.VoidDelegate delRefreshAllItems;

    private AbstractController controller;

    private CommonController commonController;

    /// <summary>
    /// Makes Hide build the content only once. It is set at the end of Init().
    /// </summary>
    private bool isInit;

    private bool isFirstPageOfChapter;

    //计数器
    private int count;

    /// <summary>
    /// Filled by Init() and refreshed by Unlock, so Unlock before the first build has no level
    /// items to update.
    /// </summary>
    private List<NewItemLevelWidget> itemLevelList = new List<NewItemLevelWidget>();

    // Use this for initialization
    public override void Start()
    {
        base.Start();
    }

    public void Init()
    {
        // Creates at most six level widgets, one per existing level, at positions 0 to 5. A
        // chapter with 4 levels gets 4 widgets, and levels beyond the sixth are ignored.
        List<LevelInfo> levelInfos = LevelInfoManager.GetLevelInfosByChapterId(index);
        int countLevelInfo = levelInfos.Count;
        for (int i = 0; i < 6; i++)
        {
            LevelInfo lvlinf = null;
            if (i < countLevelInfo)
            {
                lvlinf = levelInfos[i];
                NewItemLevelWidget item = NewItemLevelWidget.Create(gameObject, i, controller, commonController, lvlinf,  delShowCarSelect);
                itemLevelList.Add(item);
            }
        }
        // Pages with index 10 or higher keep the prefab's title text.
        if (index < 10)
        {
            labelTitle.text = (index + 1).ToString() + " - " + ChapterInfo.NameString;
        }
        // A locked chapter raises the title depth from 10 to 70 so it draws above the lock
        // overlay.
        if (!ChapterInfo.IsLocked())
        {
            panLock.SetActive(false);
            labelTitle.depth = 10;
        }
        else
        {
            panLock.SetActive(true);
            labelTitle.depth = 70;
        }

        labelCurrency.text = string.Format(i18n.GetString(84), ChapterInfo.UnlockChapterShopInfo.PharseCurrency.ToString());

        btnBuyChapter.SetLabel(87);

        //这三个从配置文件里取
        if (ChapterInfo.Id < 10)
        {
            //下一章节 文字
            labelExamHint.text = string.Format(i18n.GetString(85), ArchiveInfoData.datas[ChapterInfo.Id].ArchiveName);
            //下一章节 姓名及图片
            imgExamBargeForeground.spriteName = ArchiveInfoData.datas[ChapterInfo.Id].IconForeground;
            imgExamBargeBackground.spriteName = ArchiveInfoData.datas[ChapterInfo.Id].IconLarge;
            //下一章节 按钮
            btnLockChapter.SetLabel(88);
        }

        //前一章节 文字
        labelBackHint.text = i18n.GetString(86);
        //前一章节 姓名及图片
        if (ChapterInfo.Id == 0 || ChapterInfo.Id >= 10)
        {
            imgBackBargeForeground.spriteName = ArchiveInfoData.datas[0].IconForeground;
            imgBackBargeBackground.spriteName = ArchiveInfoData.datas[0].IconLarge;
        }
        else
        {
            imgBackBargeForeground.spriteName = ArchiveInfoData.datas[ChapterInfo.Id - 1].IconForeground;
            imgBackBargeBackground.spriteName = ArchiveInfoData.datas[ChapterInfo.Id - 1].IconLarge;
        }
        //前一章节 按钮
        btnBackToUnlockedChapter.SetLabel(89);



        btnBuyChapter.SetDelegate(UnlockChapter);
        btnLockChapter.SetDelegate(GotoExamView);
        btnBackToUnlockedChapter.SetDelegate(BackToUnlockedChapter);
        labelDesc.text = string.Format(i18n.GetString(83), ChapterInfo.HintString);

        // Set last, so a build that throws part way would be retried on the next Hide.
        isInit = true;
    }

    private void BackToUnlockedChapter(GameObject btn)
    {
        // Scans chapters in order and picks the first that is unlocked and has fewer than six
        // levels unlocked. If none matches, IndexLevelPage keeps its value. The refresh callback
        // still runs in both cases.
        for (int i = 0; i < ChapterInfoData.datas.Length; i++)
        {
            if (!ChapterInfoData.datas[i].IsLocked() && (ChapterInfoData.datas[i].CurrentUnlockLevel < 6))
            {
            	GameSettings.IndexLevelPage = i;
                break;
            }
        }
        delRefreshAllItems(null);
    }

    private void GotoExamView(GameObject btn)
    {
        // Clamps the page index to the last exam level, then stores one less as the exam page.
        // Example: index 3 with 10 exam levels stores 2. Index 0 stores -1.
        int examIndex = index;
        if (examIndex >= LevelInfoManager.GetExamChapter().LevelInfos.Count)
        {
            examIndex = LevelInfoManager.GetExamChapter().LevelInfos.Count - 1;
        }

        GameSettings.IndexExamPage = examIndex - 1;
        SceneConstant.ShowCommonScene(2);
    }

    /**
    * 解锁假期
    */
    private void UnlockChapter(GameObject button)
    {
        // UnlockChapterSuccess runs only as ChapterInfo.UnlockChapter's success callback. It
        // refreshes the title-bar data, then Unlock hides the lock and updates each level widget.
        ChapterInfo.UnlockChapter(controller, UnlockChapterSuccess);

    }

    private void UnlockChapterSuccess(GameObject obj)
    {
        NewTitleBarInfoWidget.UpdateDataAfterGetReward();
        Unlock();
    }

    public void Unlock()
    {
        panLock.SetActive(false);

        foreach (NewItemLevelWidget item in itemLevelList)
        {
            item.UpdateInfo();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // While the view is not moveable, neither tip updates nor the count reset happen.
        if (!view.IsMoveable)
            return;
        // show the Item content only when drag these two prefab
        float position = this.transform.localPosition.x;
        float leftBorder = position - 500;
        float rightBorder = position + 500;
        float pos2 = -viewScroll.transform.localPosition.x;
        // Same tracking as the other page widgets: visible within 500 of the page's x, at most
        // about six tip refreshes near the centre, and count reset on leaving.
        if (pos2 >= leftBorder && pos2 <= rightBorder)
        {
            if (count == 0)
            {
                view.UpdateIndexTip();
                count++;
            }
            if (pos2 >= position - 5 && pos2 <= position + 5 && count <= 5)
            {
                view.UpdateIndexTip();
                count++;
            }
        }
        else
        {
            
            CancelInvoke("UpdatePageInfo");
            count = 0;
        }
    }

    protected void UpdatePageInfo()
    {
        view.UpdateIndexTip();
        count++;
    }

    public void OnFinished()
    {
        // Records this chapter as the current level page. BackToUnlockedChapter writes the same
        // setting.
        GameSettings.IndexLevelPage = index;
        view.UpdateIndexTip();
    }
    public void OnDragFinished()
    {
        view.itemGrid.GetComponent<UICenterOnChild>().Recenter();
    }

    /// <summary>
    /// The page is deactivated before the first build, so that build runs while the object is
    /// inactive.
    /// </summary>
    public override void Hide()
    {
        this.gameObject.SetActive(false);
        if (!isInit)
        {
            Init();
        }
    }
    public override void Show()
    {
        if (!this.gameObject.activeSelf)
        {
            this.gameObject.SetActive(true);
        }
    }

    /**
     * index 章节下标，此处为chapterInfo的下标
     */
    public void Init(GameObject viewScroll, LevelView view, int index, AbstractController controller, CommonController commonController, UIEventListener.VoidDelegate delShowCarSelect, UIEventListener.VoidDelegate delShowStore, UIEventListener.VoidDelegate delRefresh, UIEventListener.VoidDelegate delUnlockAllPages, UIEventListener.VoidDelegate delRefreshAllItems)
    {
        // 1 赋值,
        this.viewScroll = viewScroll;
        this.view = view;
        // 2 Item控件的下标
        this.index = index;
        this.controller = controller;
        this.commonController = commonController;
        //5 赛车选择的回调函数
        this.delShowCarSelect = delShowCarSelect;
        this.delUnlockAllPages = delUnlockAllPages;
        //6 打开商店的回调函数
        this.delShowStore = delShowStore;
        //7 刷新的回调函数
        this.delRefresh = delRefresh;
        //8 刷新小关
        this.delRefreshAllItems = delRefreshAllItems;
    }
    /**
     * 生成UI and 初始化
     * @param view 
     * @param parent  pan
     * @param index  此处才是真正的index，以前人家搞反了= =。。。。其实都差不多，单页的。
     * * @param controller And CommonControrller
     * @param delShowCarSelect 赛车选择的回调函数
     * @param delShowStore 打开商店的回调函数
     * @param delRefresh 刷新的回调函数
     * @param delRefreshAllItems 刷新所有的item信息
     */
    public static ItemChapterWidget Create(LevelView view, GameObject parent, int index, AbstractController controller, CommonController commonController, UIEventListener.VoidDelegate delShowCarSelect, UIEventListener.VoidDelegate delShowStore, UIEventListener.VoidDelegate delRefresh, UIEventListener.VoidDelegate delUnlockAllPages, UIEventListener.VoidDelegate delRefreshAllItems)
    {

        //生成一个GameObject
        GameObject itemChapter = (GameObject)Instantiate(Resources.Load("Prefab/Component/ItemChapter"));
        itemChapter.transform.parent = parent.transform;
        // Unlike the exam and award pages, chapter pages get no vertical offset.
        itemChapter.transform.localPosition = new Vector3((WIDTH * index * Constant.ratioWidth), 0, 0);
        itemChapter.transform.localScale = parent.transform.localScale;
        itemChapter.transform.localEulerAngles = parent.transform.localEulerAngles;

        //调用UI
        itemChapter.GetComponent<ItemChapterWidget>().Init(parent.transform.parent.gameObject, view, index, controller, commonController, delShowCarSelect, delShowStore, delRefresh, delUnlockAllPages, delRefreshAllItems);
        return itemChapter.GetComponent<ItemChapterWidget>();
    }

    public List<NewItemLevelWidget> NewItemLevelList
    {
        get { return itemLevelList; }
    }

    /// <summary>
    /// The index doubles as the chapter id, and the lookup repeats on every access.
    /// </summary>
    public ChapterInfo ChapterInfo
    {
        get { return LevelInfoManager.GetChapterInfoById(index); }
    }

}
