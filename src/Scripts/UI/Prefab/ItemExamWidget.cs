/*
 * Shows one promotion exam as a horizontally scrolled page in ExamView. Create places the page,
 * and Init reads the exam level at index from the exam chapter and the archive at index + 1.
 * ShowInfo then fills the archive badge, the hints, the track, the ticket price and the pass
 * stamp. The button buys the ticket through BuyInfoModel unless it is already bought. ShowDetail
 * then marks the exam bought, selects its level and invokes the car-select callback. Scroll
 * tracking in Update matches the other page widgets.
 */
using System.Text;
using UnityEngine;

public class ItemExamWidget : AbstractWidget
{

    public const int WIDTH = 1920;

    //ScrollView
    private GameObject viewScroll;
    //ExamView
    private ExamView view;

    //控件下标，资料库里的Archieve .Id
    private int index;

    //LevelInfo
    private LevelInfo levelInfo;

    private ArchiveInfo archiveInfo;

    public UILabel labelTitle;

    public UILabel labelHint1;

    public UILabel labelHint2;

    public UILabel labelHint3;

    public UISprite imgBargeBackground;

    public UISprite imgBargeForeground;

    //档案图片
    public UISprite imgArchive;

    public UILabel labelLevelTitle;

    public UILabel labelLevelLapHint;

    public UILabel labelLevelTicketCurrency;

    //赛道图片
    public UISprite imgLevel;

    //奖杯面板
    public GameObject panelObtained;

    //奖杯图标
    public UISprite imgObtainedBarge;

    //奖杯文字
    public UILabel labelObtained;

    public UISprite imgPass;

    public UILabel labelHintTitle;

    //购买按钮
    public LabelButtonWidget btnExam;

    //控件初始化
    private bool isInit;

    private LevelInfo chapterInfo;

    private bool isFirstPageOfChapter;

    //计数器
    private int count;

    private AbstractController controller;

    private CommonController commonController;

    //赛车选择的回调函数
    private UIEventListener.VoidDelegate delShowCarSelect;

    //打开商店的回调函数
    private UIEventListener.VoidDelegate delShowStore;

    //回调，刷新元宝显示
    private UIEventListener.VoidDelegate delRefresh;

    // Use this for initialization
    public override void Start()
    {
        base.Start();
    }

    /**
   * 显示数据
   */
    public void ShowInfo()
    {

        labelHintTitle.text = i18n.GetString(171);
        labelTitle.text = string.Format(i18n.GetString(170), archiveInfo.ArchiveName);
        imgBargeBackground.spriteName = archiveInfo.IconLarge;
        imgBargeForeground.spriteName = archiveInfo.IconForeground;
        imgArchive.spriteName = archiveInfo.Icon;

        // The stamp appears once the current archive Id reaches index + 1, with sprite "PASS" when
        // the archive was obtained by exam and the sprite named by string 636 otherwise. It is
        // never hidden here, so the prefab's default covers the unreached case.
        if (ArchiveInfoManager.GetCurrentArchivement().Id >= index + 1)
        {
            imgPass.gameObject.SetActive(true);
            if (archiveInfo.IsObtainedByExam)
            {
                imgPass.spriteName = "PASS";
            }
            else
            {
                imgPass.spriteName = i18n.GetString(636);
            }

        }

        labelHint1.text = string.Format(i18n.GetString(172), archiveInfo.ArchiveName, archiveInfo.SkillPoint);

        // Archive Id 9 uses fixed string 373 and does not read ChapterInfoData.
        if (archiveInfo.Id == 9)
        {
            labelHint2.text = string.Format(i18n.GetString(173), i18n.GetString(373));
        }
        else
        {
            labelHint2.text = string.Format(i18n.GetString(173), ChapterInfoData.datas[archiveInfo.Id].NameString);
        }
        labelHint3.text = string.Format(i18n.GetString(174), archiveInfo.N2OAddon);

        // Levels are numbered from 1, so page 0 shows "L-1".
        labelLevelTitle.text = "L-" + (index + 1) + " " + i18n.GetString(383);
        imgLevel.spriteName = levelInfo.TrackInfo.TrackPic;
        labelLevelLapHint.text = string.Format(i18n.GetString(81), levelInfo.TrackInfo.TrackName, levelInfo.RoundAmount);
        // A bought ticket shows string 184 after the prefix instead of the price.
        if (LevelInfoManager.IsExamBuyed(levelInfo.Id))
        {
            labelLevelTicketCurrency.text = i18n.GetString(177) + i18n.GetString(184);
        }
        else
        {
            labelLevelTicketCurrency.text = i18n.GetString(177) + levelInfo.TicketInfo.BuyInfo.Currency.ToString();
        }
        btnExam.SetDelegate(BuyTicket);
        btnExam.SetLabel(176);

        // Compares the current archive Id with this archive's own Id, not with index + 1 as the
        // pass stamp does.
        if (ArchiveInfoManager.GetCurrentArchivement().Id >= archiveInfo.Id)
        {
            panelObtained.SetActive(true);
        }
        else
        {
            panelObtained.SetActive(false);
        }
        imgObtainedBarge.spriteName = archiveInfo.Icon;
        labelObtained.text = i18n.GetString(185);
    }

    /**
    * 购买入场券
    */
    private void BuyTicket(GameObject button)
    {
        // An already-bought ticket skips the purchase and goes straight to ShowDetail with a null
        // message.
        if (LevelInfoManager.IsExamBuyed(levelInfo.Id))
        {
            ShowDetail(null);
        }
        else
        {
            // ShowDetail is the purchase's success callback, so the level is selected only after a
            // completed purchase.
            BuyInfoModel.Buy(levelInfo.TicketInfo.BuyInfo, controller, ShowDetail, null, false);
        }
    }

    private void ShowDetail(string msg)
    {
        // The exam is marked bought and its level selected before the callback, so the car-select
        // screen sees this level as selected.
        LevelInfoManager.BuyExam(levelInfo.Id);
        LevelInfoManager.SetSelectedLevelInfo(levelInfo.Id);

        delShowCarSelect(null);
    }

    // Update is called once per frame
    void Update()
    {
        // show the Item content only when drag these two prefab
        float position = this.transform.localPosition.x;
        float leftBorder = position - 500;
        float rightBorder = position + 500;
        float pos2 = -viewScroll.transform.localPosition.x;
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
        // Writes this page's index to GameSettings.IndexLevelPage before refreshing the tip.
        GameSettings.IndexLevelPage = index;
        view.UpdateIndexTip();
    }
    public void OnDragFinished()
    {
        view.itemGrid.GetComponent<UICenterOnChild>().Recenter();
    }

    public override void Show()
    {
        if (!this.gameObject.activeSelf)
        {
            this.gameObject.SetActive(true);
        }
    }
    /**
     * index index for archiveInfo
     */
    public void Init(GameObject viewScroll, ExamView view, int index, AbstractController controller, CommonController commonController, UIEventListener.VoidDelegate delShowCarSelect, UIEventListener.VoidDelegate delRefresh)
    {
        // 1 赋值,
        this.viewScroll = viewScroll;
        this.view = view;
        // 2 Item控件的下标
        this.index = index;
        //3 
        this.controller = controller;
        this.commonController = commonController;

        //4
        this.levelInfo = LevelInfoManager.GetExamChapter().LevelInfos[index];
        // The exam chapter needs more than index levels, and ArchiveInfoData.datas needs more than
        // index + 1 entries.
        this.archiveInfo = ArchiveInfoData.datas[index + 1];
        //5 赛车选择的回调函数
        this.delShowCarSelect = delShowCarSelect;
        //7 刷新的回调函数
        this.delRefresh = delRefresh;
        // 6.UI界面刷新
        this.ShowInfo();
    }

    /**
     * 生成UI and 初始化
     * @param view
     * @param parent  pan
     * @param index archieve index
     * * @param controller And CommonControrller
     * @param delShowCarSelect 赛车选择的回调函数
     * @param delRefresh 刷新的回调函数
     */
    public static ItemExamWidget Create(ExamView view, GameObject parent, int index, AbstractController controller, CommonController commonController, UIEventListener.VoidDelegate delShowCarSelect, UIEventListener.VoidDelegate delRefresh)
    {

        GameObject itemExam = (GameObject)Instantiate(Resources.Load("Prefab/Component/ItemExam"));
        itemExam.transform.parent = parent.transform;
        // Pages sit WIDTH * index * ratioWidth apart on x and 20 units below the parent, copying
        // its scale and rotation.
        itemExam.transform.localPosition = new Vector3((WIDTH * index * Constant.ratioWidth), -20, 0);
        itemExam.transform.localScale = parent.transform.localScale;
        itemExam.transform.localEulerAngles = parent.transform.localEulerAngles;

        //调用UI
        itemExam.GetComponent<ItemExamWidget>().Init(parent.transform.parent.gameObject, view, index, controller, commonController, delShowCarSelect, delRefresh);
        return itemExam.GetComponent<ItemExamWidget>();
    }

    public LevelInfo ExamInfo
    {
        get { return levelInfo; }
    }

}
