/*
 * Shows one award-ranking challenge as a horizontally scrolled page: its title, dates, track,
 * entry cost, skill condition, a match-state badge, a start/claim button and a leaderboard. Create
 * instantiates the prefab, places it by index and calls Init. Init fetches the challenge from
 * AwardRankManager by that index and stores the start callback, then ShowInfo fills every part.
 * ShowInfo must run only after Init, because every step reads entityAwardRank. While the page is
 * dragged, Update compares the scroll offset with the page's x to refresh the view's index tip,
 * and OnFinished records this page as the current item.
 */
using System;
using System.Text;
using UnityEngine;

public class ItemAwardRankWidget : AbstractWidget
{
    
    /// <summary>
    /// Horizontal spacing between pages. Create multiplies it by index and Constant.ratioWidth, so
    /// index 2 with a ratio of 1 lands at x = 3840.
    /// </summary>
    public const int WIDTH = 1920;

    //ScrollView
    private GameObject viewScroll;
    //AwardRankView
    private AwardRankView view;

    //控件下标
    private int index;

    //信息
    //EntityAwardRank
    private EntityAwardRank entityAwardRank;

    //计数器
    private int count;

    private AbstractController controller;
    private CommonController commonController;

    //名字
    public UILabel labelTitle;
    public UILabel labelValidityTime;
    public UILabel labelRoadName;
    public UILabel labelCost;
    public UILabel labelCondition;
    public UILabel labelBtnText;
    public UISprite imgLevel;
    public GameObject panelObtained;
    /// <summary>
    /// Needs at least three sprites: [0] has its sprite name swapped, and [1] and [2] are shown or
    /// hidden with the button's enabled state.
    /// </summary>
    public UISprite[] spriteButton;
    public LabelButtonWidget btnStart;
    //比赛状态图片数组
    public GameObject[] rankItems;
    //比赛状态
    public GameObject objStart;
    /// <summary>
    /// Needs at least three entries, indexed by ShowMatchState: 0 for award, 1 for review, 2 for
    /// not begun.
    /// </summary>
    public UISprite[] spriteState;

    //分割线
    public UITexture texLine;

    /**
     * 赛车选择的回调函数 
     */
    UIEventListener.VoidDelegate delStart;

    // Use this for initialization
    public override void Start()
    {
        base.Start();
    }

    /**
    * 设置按钮可用状态  
    */
    private void RefershStartButton(String text, bool enable)
    {
        // When objStart is unassigned, nothing happens. Otherwise the one enable flag switches the
        // background sprite, both accent sprites, the label colour and the collider together, so a
        // disabled button looks grey and also stops receiving clicks.
        if (objStart != null)
        {
            objStart.gameObject.SetActive(true);
            labelBtnText.text = text;
            if (enable)
            {
                spriteButton[0].spriteName = "BtnLightblueMiddleRight";
                spriteButton[1].enabled = true;
                labelBtnText.color = Color.white;
                spriteButton[2].enabled = true;
                btnStart.collider.enabled = true;
            }
            else
            {
                spriteButton[0].spriteName = "BtnBlackMiddleCenter";
                spriteButton[1].enabled = false;
                labelBtnText.color = Color.gray;
                spriteButton[2].enabled = false;
                btnStart.collider.enabled = false;
            }

        }
    }

    //显示比赛状态
    private void ShowMatchState(int state)
    {
        //0.未配置，1.配置成功/报名中，2.开始展示比赛结果，3.发奖 
        for (int i = 0; i < spriteState.Length; i++)
        {
            // Every badge is hidden first, so only one stays visible when the state changes
            // between calls.
            spriteState[i].gameObject.SetActive(false);
        }
        // Only award, review and not-begun states have a badge; any other value, such as the
        // running state, leaves all of them hidden.
        if (state == (int)EntityAwardRank.ChallengeState.MATCH_STATE_AWARD)
        {
            spriteState[0].gameObject.SetActive(true);
        }
        else if (state == (int)EntityAwardRank.ChallengeState.MATCH_STATE_REVIEW)
        {
            spriteState[1].gameObject.SetActive(true);
        }
        else if (state == (int)EntityAwardRank.ChallengeState.MATCH_STATE_UNBEGIN)
        {
            spriteState[2].gameObject.SetActive(true);
        }
    }

    /**
     * 设置按钮可用状态 （奖励查再后台设置）
     */
    public void RefershStartButton()
    {
        bool awardInfoWritten;
        // Only the running state and the award state with an unfinished address step enable the
        // button. A null or unlisted state hides the whole button.
        switch (entityAwardRank.state)
        {
            case (int)EntityAwardRank.ChallengeState.MATCH_STATE_ING:
                RefershStartButton(i18n.GetString(323), true);
                break;
            case (int)EntityAwardRank.ChallengeState.MATCH_STATE_UNBEGIN:
                RefershStartButton(i18n.GetString(222), false);
                break;
            case (int)EntityAwardRank.ChallengeState.MATCH_STATE_REVIEW://比赛已经结束，但是奖励还没发放，所以奖励查看不可用
                RefershStartButton(i18n.GetString(223), false);
                break;
            case (int)EntityAwardRank.ChallengeState.MATCH_STATE_AWARD://奖励已经发放，可用的是奖励查看，报名不可用
                // A player who has an award gets an enabled button only while the writeAwardInfo
                // value is false. A player with no award always gets a disabled one.
                if (entityAwardRank.isUserHasAward())
                {
                    awardInfoWritten = entityAwardRank.GetPrefabValue(EntityAwardRank.InterfaceEnum.writeAwardInfo);
                    if (awardInfoWritten)
                    {
                        //此次活动填写领取地址信息；
                        RefershStartButton(i18n.GetString(207), false);
                    }
                    else
                    {
                        //活动收货地址已填写；
                        RefershStartButton(i18n.GetString(208), true);
                    }
                }
                else
                {//未参加此次活动
                    RefershStartButton(i18n.GetString(209), false);
                }
                break;
            default:
                objStart.gameObject.SetActive(false);
                break;
        }
    }

    //更新列表
    public void RefreshAwardRankList()
    {
        // With n results, slots 0 to n-2 show results 0 to n-2, and the remaining slots are hidden
        // except the last. The last slot shows result n-1 when it lies beyond n. Example: 5 slots
        // and n = 3 show results 0 and 1 in slots 0 and 1, hide slots 2 and 3, and put result 2 in
        // slot 4. With n = 0, every slot is hidden.
        for (int i = 0; i < rankItems.Length; i++)
        {
            //没有数据 玩家本人不是第一名显示暂无
            if (((i >= (entityAwardRank.GetEntityAwardRankResultNum() - 1)) && i != rankItems.Length - 1) || entityAwardRank.GetEntityAwardRankResultNum() == 0)
            {
                rankItems[i].gameObject.SetActive(false);
            }
            else
            {
                rankItems[i].gameObject.SetActive(true);
                //实例化一组数据
                EntityAwardRankResult ear = null;
                if (i >= entityAwardRank.GetEntityAwardRankResultNum())
                {
                    ear = entityAwardRank.GetEntityAwardRankResult(entityAwardRank.GetEntityAwardRankResultNum() - 1);
                }
                else
                {
                    ear = entityAwardRank.GetEntityAwardRankResult(i);
                }
                // A null isUser is treated like false, so the result is drawn as an ordinary row
                // in slot i.
                if (ear.isUser != null)
                {
                    if (ear.isUser.Value)//玩家位置
                    {
                        //取出界面元素
                        UILabel[] labelTexts = rankItems[rankItems.Length - 1].GetComponentsInChildren<UILabel>();
                        // The row's UITexture marks the player. It is shown here and hidden for
                        // ordinary rows, so a reused slot never keeps a stale mark.
                        UITexture isUserTexture = rankItems[rankItems.Length - 1].GetComponentInChildren<UITexture>();
                        if (isUserTexture != null)
                        {
                            isUserTexture.gameObject.SetActive(true);
                        }
                        // The labels are read in hierarchy order: [0] rank, [1] hidden for the
                        // player, [2] name, [3] time, [4] award. The prefab row needs at least
                        // five labels.
                        labelTexts[2].text = GameSettings.HeroName;
                        labelTexts[1].gameObject.SetActive(false);
                        //当前玩家数据比赛成绩
                        if (ear.matchNo == null || ear.matchNo == 0)//未比赛
                        {
                            labelTexts[0].text = i18n.GetString(233);
                            labelTexts[3].text = i18n.GetString(221);
                            //能查看奖励但是没有排名
                            if ((entityAwardRank.state == (int)EntityAwardRank.ChallengeState.MATCH_STATE_AWARD || entityAwardRank.state == (int)EntityAwardRank.ChallengeState.MATCH_STATE_REVIEW))
                            {
                                labelTexts[4].text = i18n.GetString(225);
                            }
                            else
                            {
                                labelTexts[4].text = i18n.GetString(224);
                            }
                        }
                        else
                        {
                            labelTexts[0].text = "" + ear.matchNo;
                            // Once a player row has a matchNo, it must carry matchTime, because
                            // .Value is read without a null check.
                            labelTexts[3].text = RaceUIBase.FormatSeconds(0, ear.matchTime.Value);//转换时间显示类型s
                            //设置当前玩家奖励获取情况
                            if (ear.award != null)//设置有奖励信息
                            {
                                labelTexts[4].text = ear.award;
                            }
                            else//没有奖励
                            {
                                if (entityAwardRank.state == (int)EntityAwardRank.ChallengeState.MATCH_STATE_REVIEW)
                                {
                                    labelTexts[4].text = i18n.GetString(227);
                                }
                                else  if (entityAwardRank.state == (int)EntityAwardRank.ChallengeState.MATCH_STATE_AWARD)
                                {
                                    //设置奖励没有
                                    labelTexts[4].text = i18n.GetString(233);
                                }
                                else if (entityAwardRank.state == (int)EntityAwardRank.ChallengeState.MATCH_STATE_UNBEGIN)
                                {
                                    labelTexts[4].text = i18n.GetString(233);
                                }
                                else
                                {
                                    labelTexts[4].text = i18n.GetString(232);
                                }
                            }
                        }
                        continue;
                    }
                }
                //取出界面元素
                UILabel[] labelText = rankItems[i].GetComponentsInChildren<UILabel>();
                UITexture isUserText = rankItems[i].GetComponentInChildren<UITexture>();
                if (isUserText != null)
                {
                    isUserText.gameObject.SetActive(false);
                }
                // Concatenating a null matchNo with "" yields an empty string, so unranked rows
                // show a blank rank.
                labelText[0].text = "" + ear.matchNo;
                // A missing name is resolved by the time: no time or zero picks string 218, and a
                // recorded time picks 226.
                if (ear.userName == null || ear.userName == string.Empty)
                {
                    if (ear.matchTime == null || ear.matchTime.Value == 0)//这两种都是表示没找到人名
                    {
                        labelText[2].text = i18n.GetString(218);
                    }
                    else
                    {
                        labelText[2].text = i18n.GetString(226);
                    }
                }
                else
                {
                    labelText[2].text = ear.userName;
                }
                // Zero is treated the same as a missing time, matching the name check above.
                if (ear.matchTime == null || ear.matchTime.Value == 0)
                {
                    labelText[3].text = i18n.GetString(221); ;
                }
                else
                {
                    labelText[3].text = RaceUIBase.FormatSeconds(0, ear.matchTime.Value); ;
                }
                if (ear.award != null)//设置有奖励信息
                {
                    labelText[4].text = ear.award;
                }
                else//没有奖励
                {
                    labelText[4].text = i18n.GetString(233);
                }
            }
        }
    }

    /**
    * 显示数据
    */
    public void ShowInfo()
    {
        // Called from Init, so every entityAwardRank field it reads must already be loaded.
        if (entityAwardRank.name == null)
        {
            labelTitle.text = String.Empty;
        }
        else
        {
            labelTitle.text = entityAwardRank.name;
        }
        // Format string 228 receives four arguments, in this order: begin month, begin day, end
        // month, end day.
        labelValidityTime.text = string.Format(i18n.GetString(228), entityAwardRank.GetMatchBegin().Month, entityAwardRank.GetMatchBegin().Day, entityAwardRank.GetMatchEnd().Month, entityAwardRank.GetMatchEnd().Day);

        // trackDir must be non-null. A value of 1 picks string 91, and any other value picks 92.
        labelRoadName.text = string.Format(i18n.GetString(230), entityAwardRank.GetRoadName(), entityAwardRank.trackLap, entityAwardRank.trackDir.Value == 1 ? i18n.GetString(91) : i18n.GetString(92));
        imgLevel.spriteName = entityAwardRank.GetRoadImageName();
        // A costType of 0 shows fixed string 235. Any other type formats costValue into string
        // 234.
        if (entityAwardRank.costType ==0)
        {
            labelCost.text = i18n.GetString(235);
        }else
        {
            labelCost.text = string.Format(i18n.GetString(234), entityAwardRank.costValue);
        }
       
        // The condition panel and the divider are hidden when skillPoint is null, below 10, or the
        // entry is free. Otherwise a reached requirement shows the current archive's name with the
        // divider, and an unreached one shows the required archive's name without it.
        if (entityAwardRank.skillPoint == null || entityAwardRank.skillPoint < 10 || entityAwardRank.costType == 0)//没有技能点条件就没有
        {
            panelObtained.gameObject.SetActive(false);
            texLine.gameObject.SetActive(false);
        }
        else 
        {
            //判断当前技能点比需要的多少
            if (ArchiveInfoManager.GetCurrentArchivement().Id >= entityAwardRank.skillPoint)
            {
                labelCondition.text = string.Format(i18n.GetString(229), ArchiveInfoManager.GetArchivementById(ArchiveInfoManager.GetCurrentArchivement().Id).ArchiveName);
                panelObtained.gameObject.SetActive(true);
                texLine.gameObject.SetActive(true);
            }
            else
            {
                labelCondition.text = string.Format(i18n.GetString(229), ArchiveInfoManager.GetArchivementById(entityAwardRank.skillPoint.Value).ArchiveName);
                panelObtained.gameObject.SetActive(true);
                texLine.gameObject.SetActive(false);
            }
        }

        // RefershStartButton tolerates a null state, but ShowMatchState reads state.Value, so the
        // state must be set at this point.
        RefershStartButton();
        ShowMatchState(entityAwardRank.state.Value);

        // The button's handler is set again on each ShowInfo call and leads to ShowDetail, which
        // forwards to delStart.
        btnStart.SetDelegate(ShowDetail);
        RefreshAwardRankList();
    }

    /**
   * 开始比赛事件 
   */
    private void ShowDetail(GameObject button)
    {
        // The callback receives null instead of the button, so it must not use its GameObject
        // argument. delStart must have been set by Init.
        delStart(null);
    }

    // Update is called once per frame
    void Update()
    {
        // show the Item content only when drag these two prefab
        float position = this.transform.localPosition.x;
        // The page counts as in view while the negated scroll offset lies within 500 of its x. The
        // offset is negated because the content moves opposite to the scroll. Example: a page at x
        // = 1920 is in view from 1420 to 2420.
        float leftBorder = position - 500;
        float rightBorder = position + 500;
        float pos2 = -viewScroll.transform.localPosition.x;
        // On entry the tip refreshes once, taking count from 0 to 1. While the offset stays within
        // 5 of the page centre, it refreshes each frame until count passes 5. Leaving the range
        // resets count, so the next visit refreshes again.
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
            // The method is cancelled by its string name, so renaming UpdatePageInfo would
            // silently stop the cancel from matching.
            CancelInvoke("UpdatePageInfo");
            count = 0;
        }
    }

    protected void UpdatePageInfo()
    {
        view.UpdateIndexTip();
        count++;
    }

    /// <summary>
    /// Writes this page's index to AwardRankManager as the current item before refreshing the tip.
    /// </summary>
    public void OnFinished()
    {
        AwardRankManager.Instance.CurrentItem = index;
        view.UpdateIndexTip();
    }
    public void OnDragFinished()
    {
        // The view's itemGrid must carry a UICenterOnChild component, or GetComponent returns null
        // here.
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
     * 初始化任务
     * @param viewScroll 控件的滚动条
     * @param view  AwardRankView
     * @param index 控件下标
     * @param controller
     * @*/
    public void Init(GameObject viewScroll, AwardRankView view, int index, AbstractController controller, CommonController commonController, UIEventListener.VoidDelegate delStart)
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
        this.entityAwardRank = AwardRankManager.Instance.GetEntityAwardRank(index);
        //5 开始比赛的回调函数
        this.delStart = delStart;

        // 6.UI界面刷新
        this.ShowInfo();
    }

    /**
     * 生成UI and 初始化
     * @param view 
     * @param parent  pan
     * @param index  1
     * * @param controller And CommonControrller
     * @param delStart 开始按钮的回调函数
     */
    public static ItemAwardRankWidget Create(AwardRankView view, GameObject parent, int index, AbstractController controller, CommonController commonController, UIEventListener.VoidDelegate delStart)
    {

        // The cast requires the Resources asset at this path to be a GameObject prefab. Pages sit
        // WIDTH * index * ratioWidth apart on x, 20 units below the parent, and copy the parent's
        // scale and rotation.
        GameObject itemAwardRank = (GameObject)Instantiate(Resources.Load("Prefab/Component/ItemAwardRank"));
        itemAwardRank.transform.parent = parent.transform;
        itemAwardRank.transform.localPosition = new Vector3((WIDTH * index * Constant.ratioWidth), -20, 0);
        itemAwardRank.transform.localScale = parent.transform.localScale;
        itemAwardRank.transform.localEulerAngles = parent.transform.localEulerAngles;

        //调用UI
        itemAwardRank.GetComponent<ItemAwardRankWidget>().Init(parent.transform.parent.gameObject, view, index, controller, commonController, delStart);
        return itemAwardRank.GetComponent<ItemAwardRankWidget>();
    }

    /// <summary>
    /// Null until Init has run.
    /// </summary>
    public EntityAwardRank AwardRankInfo
    {
        get { return entityAwardRank; }
    }

}
