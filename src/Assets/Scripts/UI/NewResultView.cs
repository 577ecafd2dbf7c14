/*
 * Builds the end-of-race result screen with NGUI widgets, and applies the race outcome to level,
 * archive and currency state. UpdateResult is the entry point. It fills the lap, total and ranking
 * tables, grants rewards, stores the new level time and sets shared fields such as starsCount,
 * needShowBenefit, needShowLevelUp, isCurrentWin and suggestCarId. It then starts a chain of
 * Invoke calls, named by string, that reveals stars, the left and right result panels and finally
 * the buttons. The benefit buttons start a second Invoke chain that ends in
 * AnimationBenefitBotton. In award-rank mode, finished races instead upload a match record and
 * then a record file through OnlineController callbacks. On a loss, a locked car may be offered
 * for purchase, and buying it restarts the race.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class NewResultView : AbstractView 
{
    private const int TOTAL_COST_TIME = 400;

    public GameObject parentPan;
    public GameObject panelSuggest;
    public GameObject prefabSuggestCarPanel;
    public UISprite mask;
    public UISprite textRecord;
    public UILabel labelTitle;
    public UILabel labelTime;

    public GameObject panelStar;
    public UISprite[] stars;
    public UISprite imgPass;
    public GameObject panelResult;
    public GameObject panelResultLeft;
    public GameObject[] widgetResults;
    public UILabel[] labelPlayerIndex;
    public UILabel[] labelPlayerNames;
    public UILabel[] labelPlayerCarNames;
    public UILabel[] labelTimes;
    public UISprite[] imgCarClass;
    public GameObject panelResultRight;
    public GameObject[] widgetLabelLap;
    public UILabel[] labelLap1;
    public UILabel[] labelLap2;
    public UILabel[] labelLap3;
    public GameObject widgetLabelTotal;
    public UILabel labelTotal;
    public UILabel labelTotalTime;
    public UILabel labelTotalRecord;
    public GameObject widgetLapMode;
    public UILabel[] labelLapMode;
    public GameObject panelBenefit;
    public UILabel labelHint;
    /// <summary>
    /// One flag per reward drawer: index 0 is the first-pass reward, 1 the star reward and 2 the
    /// record reward, matching the labelBenefit* arrays. UpdateResult clears flag 0 on a repeat
    /// pass and flag 2 when no record is beaten. StartAnimationBenefit then schedules only the
    /// drawers still flagged.
    /// </summary>
    public bool[] needShowBenefit = new bool[]{true, true, true};
    /// <summary>
    /// Set by UpdateResult when the current archive changed during this race. When true, an
    /// AnimationLevelUp step is added to either benefit chain.
    /// </summary>
    public bool needShowLevelUp = false;
    public UILabel labelLevelUp;
    public GameObject panelSuccessButtons;
    public LabelButtonWidget btnShowBenefit;
    public GameObject panelButtons;
    public LabelButtonWidget btnContinue;
    public LabelButtonWidget btnRetry;
    public LabelButtonWidget btnUpload;
    public LabelButtonWidget btnVideo;

    public UILabel labelVideoReward;
    public UISprite spriteVideoIcon;

    #region sub_panel_benefit
    public GameObject widgetRegularBenefit;
    public DrawerAnimationWidget[] widgetBenefit;
    public DrawerAnimationWidget widgetBarge;
    public UILabel[] labelBenefitTitle;
    public UISprite[] imgBenefitBarge;
    public UILabel[] labelBenefitCoin;
    public UILabel[] labelBenefitSkillPoint;
    public UISprite imgHint;
    public UISprite imgBargeLargeBackground;
    public UISprite imgBargeLargeForeground;
    public UILabel labelBenefitHint;
    public UILabel labelBenefitSkillPointGet;
    public UILabel labelArchive;
    public GameObject widgetExamBenefit;
    public UILabel labelExamArchive;
    public UISprite imgArchive;
    public UISprite imgExamBargeBackground;
    public UISprite imgExamBargeForeground;
    public AudioClip soundStar;

    /// <summary>
    /// Callbacks supplied from outside this view. Awake hands the values that delRetry, delContinue
    /// and delVideo hold at that moment to their buttons, so those three must be assigned before
    /// Awake runs. The others are bound later, inside UpdateResult or the callbacks.
    /// </summary>
    public UIEventListener.VoidDelegate delShowBenefit;
    public UIEventListener.VoidDelegate delUpload;
    public UIEventListener.VoidDelegate delReturnToLevel;
    public UIEventListener.VoidDelegate delContinue;
    public UIEventListener.VoidDelegate delRetry;
    public UIEventListener.VoidDelegate delBackToCarView;
    public UIEventListener.VoidDelegate delViewOnline;
    public UIEventListener.VoidDelegate delVideo;
   
    /// <summary>
    /// Number of stars earned, from 0 to 3, copied from the star argument for non-exam levels. It
    /// decides how many AnimationStar steps run before the left panel appears; 0 skips them all.
    /// </summary>
    private int starsCount = 0;
    public UILabel labelLoseTop;
    public UILabel labelLoseBottom;

    public UILabel labelOnline;

    public LabelButtonWidget btnSuggestOk;
    public LabelButtonWidget btnSuggestCancel;

    public UILabel labelSuggestTitle;

    public UILabel labelSuggestPrice;
    public UILabel labelSuggestCoins;
    public UILabel labelSuggestN2O;

    public UISprite imgMatchEnd;

    public GameObject panWaiting;

    public UILabel labelWaiting;
    #endregion

    public UISprite spriteNewRecord;
    public UISprite spriteFirstPass;
    /// <summary>
    /// Race total sent by the award-rank upload and stored locally as the user's record. It is set
    /// only when the race counts as a new record.
    /// </summary>
    private float newRecodeTime;

    /// <summary>
    /// Hero's total N2O fire and roadside crash counts for the award-rank race. Both are sent with
    /// the match record and saved per match id after the upload succeeds.
    /// </summary>
    private int n2oCount;
    private int crashCount;
    /// <summary>
    /// Path returned by the match-record request. It is kept so that DoUploadMatchFile can retry
    /// the file upload after an error.
    /// </summary>
    private string recordPath;
    /// <summary>
    /// Marks an award-rank upload deferred until InputDialogConfirm runs. That happens when the
    /// after-game popup has not been confirmed yet.
    /// </summary>
    private bool needUpload;

    private GiftDialogController giftController;

    private int costedTime;
    /// <summary>
    /// Hero's car id plus one, set on a loss when a better car is recommended.
    /// BackToCarViewForBetterCar passes it on to CarView.
    /// </summary>
    private int betterCarId;
    private bool isCurrentWin;
    /// <summary>
    /// Level record time read before UpdateResult overwrites LevelInfo.RecordTime with this race's
    /// total. ShowOnlineButton compares the two to decide whether the run was a new record.
    /// </summary>
    private float savedRecordTime = 0f;
    /// <summary>
    /// Archive captured before any rewards are granted. AnimationBenefitBotton compares it with the
    /// current archive to detect a promotion and offer the unlock-next-chapter gift.
    /// </summary>
    private ArchiveInfo oldArchiveInfo;

    void Awake()
    {
        
        // Binds the retry, continue and video buttons and sets their texts. The benefit button's
        // label depends on whether this is an award-rank race, where that button leaves the scene
        // instead of opening the benefit panel.
        btnRetry.SetDelegate(this.delRetry);
        btnRetry.SetLabel(i18n.GetString(154));
        btnContinue.SetDelegate(this.delContinue);
        btnShowBenefit.SetDelegate(ShowPanelBenefit);
        btnVideo.SetDelegate(delVideo);

        btnContinue.SetLabel(i18n.GetString(1));
        if (SceneConstant.isAwardRank)
        {
            btnShowBenefit.SetLabel(i18n.GetString(0));
        }
        else
        {
            btnShowBenefit.SetLabel(i18n.GetString(131));
        }
        // Both sprite names come from the localized string table, so the record and first-pass
        // banners match the current language.
        spriteFirstPass.spriteName = i18n.GetString(640);
        spriteNewRecord.spriteName = i18n.GetString(641);

        // The upload button is kept only for Chinese; in other languages it starts hidden. The
        // failure branch of UpdateResult reactivates it later.
        if (i18n.CurrentLanguage != (int)LanguageManager.Language.CHINESE)
        {
            btnUpload.Hide();
        }
    }

    // Use this for initialization
    void Start()
    {
        // Reports the end of a race for the selected level's GID, through UMengConstant.
        UMengConstant.CheckFirstEndRace(LevelInfoManager.GetSelectedLevelInfo().GID);
    }

    private void CreateFile(string path, string name, string info)
    {
        StreamWriter sw;
        // Path and name are joined with a doubled slash. If the file exists the line is appended;
        // otherwise the file is created first.
        FileInfo t = new FileInfo(path + "//" + name);
        if (!t.Exists)
        {
            sw = t.CreateText();
        }
        else
        {
            sw = t.AppendText();
        }
        sw.WriteLine(info);
        // The writer is closed and then disposed, so the line is flushed before the method
        // returns.
        sw.Close();
        sw.Dispose();
    }


    /// <summary>
    /// Starts the result reveal sequence. With 3 stars the timeline is: stars at 0.5, 1.0 and 1.5
    /// s, left panel at 2.0 s, right panel at 3.0 s and buttons at 4.0 s. Award-rank races and
    /// zero-star results skip the stars and show the left panel at 0.5 s.
    /// </summary>
    private void StartAnimationResult()
    {

        panelResult.SetActive(true);
        // Invoke looks methods up by name, so renaming any AnimationStar or AnimationResult method
        // breaks the chain without a compile error.
        if (SceneConstant.isAwardRank)
        {
            Invoke("AnimationResultLeft", 0.5f);
        }
        else if(starsCount == 0)
        {
            Invoke("AnimationResultLeft", 0.5f);
        }
        else
        {
            Invoke("AnimationStar1", 0.5f);
        }
    }

    /// <summary>
    /// Shows the first star with its sound. It then stops the star sequence if only one star was
    /// earned, or schedules the second star 0.5 s later.
    /// </summary>
    protected void AnimationStar1()
    {
        stars[0].gameObject.SetActive(true);
        NGUITools.PlaySound(soundStar, NGUITools.soundVolume);
        if (starsCount == 1)
        {
            Invoke("AnimationResultLeft", 0.5f);
        }
        else
        {
            Invoke("AnimationStar2", 0.5f);
        }
    }

    /// <summary>
    /// Second star step. With exactly two stars it moves on to the left panel; otherwise it
    /// schedules the third star.
    /// </summary>
    protected void AnimationStar2()
    {
        stars[1].gameObject.SetActive(true);
        NGUITools.PlaySound(soundStar, NGUITools.soundVolume);
        if (starsCount == 2)
        {
            Invoke("AnimationResultLeft", 0.5f);
        }
        else
        {
            Invoke("AnimationStar3", 0.5f);
        }
    }

    /// <summary>
    /// Third and last star step. It always continues to the left result panel 0.5 s later.
    /// </summary>
    protected void AnimationStar3()
    {
        stars[2].gameObject.SetActive(true);
        NGUITools.PlaySound(soundStar, NGUITools.soundVolume);
        Invoke("AnimationResultLeft", 0.5f);
    }

    /// <summary>
    /// Reveals the ranking table, then the lap breakdown one second later.
    /// </summary>
    protected void AnimationResultLeft()
    {

        panelResultLeft.SetActive(true);
        Invoke("AnimationResultRight", 1);
    }

    /// <summary>
    /// Reveals the lap and total breakdown, then the buttons one second later.
    /// </summary>
    protected void AnimationResultRight()
    {

        panelResultRight.SetActive(true);
        Invoke("AnimationResultBotton", 1);
    }

    /// <summary>
    /// Final reveal step. Award-rank races and wins get the success buttons, whose benefit button
    /// opens the benefit panel or leaves the scene. Losses get the regular buttons without the
    /// highlight on continue, plus the suggested-car offer if OnLevelFailed picked one.
    /// </summary>
    protected void AnimationResultBotton()
    {
        
        if (SceneConstant.isAwardRank)
        {
            panelSuccessButtons.SetActive(true);
        }
        else if (isCurrentWin)
        {
            panelSuccessButtons.SetActive(true);
        }
        else
        {
            panelButtons.SetActive(true);
            btnContinue.imgFG.gameObject.SetActive(false);
            ShowSuggestCar();
        }
    }

    /// <summary>
    /// Called only for Chinese, from AnimationBenefitBotton. At that point LevelInfo.RecordTime
    /// already holds this race's total. Example: with a saved record of 62.50 and a new total of
    /// 60.10, isNewRecord is true; with no saved record (0 or less), any win qualifies.
    /// </summary>
    private void ShowOnlineButton()
    {
        float completeTime = LevelInfoManager.GetSelectedLevelInfo().RecordTime;
        bool isNewRecord = (savedRecordTime <= 0 || completeTime < savedRecordTime);
        // For a winning new record by a user not flagged by OnlineSettings.IsBlackUser, the lose
        // texts are replaced with the online message. The highlight moves from continue to upload,
        // and upload is rebound to ShowOnlineView, replacing any delegate set in UpdateResult.
        if (isCurrentWin && isNewRecord
            && !OnlineSettings.IsBlackUser())
        {
            labelLoseTop.cachedGameObject.SetActive(false);
            labelLoseBottom.cachedGameObject.SetActive(false);
            labelOnline.text = i18n.GetString(153);
            labelOnline.cachedGameObject.SetActive(true);
            btnUpload.gameObject.SetActive(true);
            btnUpload.imgFG.gameObject.SetActive(true);
            btnContinue.imgFG.gameObject.SetActive(false);
            btnUpload.SetDelegate(ShowOnlineView);
        }

    }

    /// <summary>
    /// Moves the highlight back to continue before handing control to the external online view
    /// callback.
    /// </summary>
    void ShowOnlineView(GameObject go)
    {
        btnUpload.imgFG.gameObject.SetActive(false);
        btnContinue.imgFG.gameObject.SetActive(true);
        delViewOnline(go);
    }

    /// <summary>
    /// Retry path for the record-file upload, using the recordPath saved from the match-record
    /// response. The waiting panel stays up until OnUploadCallback hides it.
    /// </summary>
    void DoUploadMatchFile(GameObject go)
    {
        panWaiting.gameObject.SetActive(true);
        labelWaiting.text = i18n.GetString(236) + "...";
        OnlineController.Instance.UploadRecodeFile(OnUploadCallback, recordPath);
    }

    /// <summary>
    /// Cancel path for the upload error dialogs. It restores the benefit button that UpdateResult
    /// hid while an award-rank upload was pending.
    /// </summary>
    void DoCancelMatch(GameObject go)
    {
        btnShowBenefit.Show();
    }

    /// <summary>
    /// Completion of the record-file upload. On error the dialog offers a retry through
    /// DoUploadMatchFile or a cancel; on success the benefit button returns, and in award-rank mode
    /// it leads back out of the scene.
    /// </summary>
    protected void OnUploadCallback(object request, object response, int error)
    {
        panWaiting.gameObject.SetActive(false);
        if (error != 0)
        {
            OnlineController.Instance.ShowErrorMessage(error, gameObject, DoUploadMatchFile, DoCancelMatch);
        }
        else
        {
            btnShowBenefit.Show();
        }
    }

    /// <summary>
    /// Completion of the match-record upload, the first of two award-rank requests. A transport
    /// error offers a retry of the whole record upload. A non-zero server status offers only cancel
    /// on both buttons. Success updates local state and may start the second request.
    /// </summary>
    protected void OnRequestCallback(object request, object response, int error)
    {
        // The cast yields null for any other response type. The response is read only on the
        // branch where the error code is 0.
        ResponseAwardRankRecode resp = response as ResponseAwardRankRecode;
        if (error != 0)
        {
            OnlineController.Instance.ShowErrorMessage(error, gameObject, DoUploadMatchRecode, DoCancelMatch);
            panWaiting.gameObject.SetActive(false);
        }
        else
        {
            if (error == 0
               && resp.status.Value != 0)
            {
                OnlineController.Instance.ShowErrorMessage(resp.status.Value, gameObject, DoCancelMatch, DoCancelMatch);
                panWaiting.gameObject.SetActive(false);
            }
            else
            {
                // Refreshes the award list only when the server sent one, then stores this race's
                // time, car, N2O count and crash count under the current match id.
                if (resp.awardList != null)
                { 
                    AwardRankManager.CurrentEntity.RefershAwardList(resp.awardList); 
                }
                EntityAwardRank.SetUserRecode(AwardRankManager.CurrentEntity.matchId.Value, newRecodeTime);
                EntityAwardRank.SetUserCarGid(AwardRankManager.CurrentEntity.matchId.Value, RaceManager.instance.racer.carGid);
                EntityAwardRank.SetUserN2oCount(AwardRankManager.CurrentEntity.matchId.Value, n2oCount);
                EntityAwardRank.SetUserCrashCount(AwardRankManager.CurrentEntity.matchId.Value, crashCount);
                // When the server asks for the record file, the waiting panel stays visible
                // through the second upload. Otherwise the sequence ends here and the benefit
                // button reappears.
                if (resp.recordPath != null)
                {
                    recordPath = resp.recordPath;
                    OnlineController.Instance.UploadRecodeFile(OnUploadCallback, resp.recordPath);
                }
                else
                {
                    panWaiting.gameObject.SetActive(false);
                    btnShowBenefit.Show();
                }
            }
        }
    }

    /// <summary>
    /// Sends the hero's N2O count, crash count and new record time. Callers are UpdateResult when
    /// the popup was already confirmed, InputDialogConfirm for a deferred upload, and the retry
    /// button of the error dialog.
    /// </summary>
    void DoUploadMatchRecode(GameObject go)
    {
        panWaiting.gameObject.SetActive(true);
        labelWaiting.text = i18n.GetString(236);
        OnlineController.Instance.UploadMatchRecode(OnRequestCallback, n2oCount, crashCount, newRecodeTime);
    }

    protected void AnimationLevelUp()
    {
        labelLevelUp.gameObject.SetActive(true);
    }

    protected void AnimationBenefit1()
    {

        widgetBenefit[0].gameObject.SetActive(true);
    }

    /// <summary>
    /// When neither the first-pass nor the record drawer is shown, the star drawer is the only one.
    /// Its slide-in vertical offset is set to 0 before it is activated.
    /// </summary>
    protected void AnimationBenefit2()
    {
        if (!needShowBenefit[0] && !needShowBenefit[2])
        {
            widgetBenefit[1].positionOffSetIn.y = 0;
        }
        widgetBenefit[1].gameObject.SetActive(true);
    }

    protected void AnimationBenefit3()
    {

        widgetBenefit[2].gameObject.SetActive(true);
    }

    protected void AnimationBenefitBarge()
    {

        widgetBarge.gameObject.SetActive(true);
    }

    /// <summary>
    /// Last step of both benefit chains. It shows the buttons, adds the online button for Chinese,
    /// and opens the unlock-next-chapter gift dialog when the archive changed since UpdateResult
    /// and that pay point exists. HideGiftController is the dialog's close callback.
    /// </summary>
    protected void AnimationBenefitBotton()
    {

        panelButtons.SetActive(true);
        if (i18n.CurrentLanguage == (int)LanguageManager.Language.CHINESE)
        {
            ShowOnlineButton();
        }

        if (oldArchiveInfo != ArchiveInfoManager.GetCurrentArchivement()
            && Payment.HasRMBPayPoint((int)Payment.PayPoints.UNLOCK_NEXT_CHAPTER))
        {
            giftController = ComponentConstant.CreateGiftDialog((int)Payment.PayPoints.UNLOCK_NEXT_CHAPTER,
                                                                parentPan,
                                                                gameObject.GetComponent<NewResultController>(),
                                                                HideGiftController);
        }

    }

    /// <summary>
    /// Removes the gift dialog and clears the reference, so later calls do nothing.
    /// </summary>
    void HideGiftController(GameObject go)
    {
        if (giftController != null)
        {
            giftController.Remove();
            giftController = null;
        }
    }

    /// <summary>
    /// Handler of the benefit button for regular levels. In award-rank mode it leaves through Back.
    /// Otherwise it swaps the result panel for the regular benefit panel and starts the timed
    /// benefit chain.
    /// </summary>
    void ShowPanelBenefit(GameObject btn)
    {
        if (SceneConstant.isAwardRank)
        {
            Back();
        }
        else
        {
            panelResult.SetActive(false);
            panelSuccessButtons.SetActive(false);
            widgetRegularBenefit.SetActive(true);
            widgetExamBenefit.SetActive(false);
            panelBenefit.SetActive(true);
            btnUpload.imgFG.gameObject.SetActive(false);

            StartAnimationBenefit();
        }
    }

    /// <summary>
    /// Exam-level variant, bound by UpdateResult on exam wins. It has no reward drawers, only the
    /// optional level-up step and the buttons. Example: with a level-up, the level-up step runs at
    /// 0.5 s and the buttons at 1.5 s; without one, the buttons appear at 0.5 s.
    /// </summary>
    void ShowPanelExamBenefit(GameObject btn)
    {
        panelResult.SetActive(false);
        panelSuccessButtons.SetActive(false);
        widgetRegularBenefit.SetActive(false);
        widgetExamBenefit.SetActive(true);
        panelBenefit.SetActive(true);
        btnUpload.imgFG.gameObject.SetActive(false);

        float delayTime = 0.5f;
        if (needShowLevelUp)
        {
            Invoke("AnimationLevelUp", delayTime);
            delayTime += 1;
        }
        Invoke("AnimationBenefitBotton", delayTime);
    }

    private void Back()
    {
        // Leaves the result screen for common scene 3.
        SceneConstant.ShowCommonScene(3);
    }

    /// <summary>
    /// Runs after the after-game info popup. A confirmed popup of that type sets
    /// GameSettings.HasPopup to 1 so the popup is not required again. A pending award-rank upload
    /// is then sent whether or not it was confirmed.
    /// </summary>
    private void InputDialogConfirm(GameObject go, int type, bool confirm)
    {
        if (type == ComponentConstant.UPDATE_INFO_TYPE_AFTER_GAME && confirm)
        {
            GameSettings.HasPopup = 1;
        }

        if (needUpload)
        {
            DoUploadMatchRecode(null);
        }
    }

    /// <summary>
    /// Schedules one step per second starting at 0.5 s, skipping unflagged drawers. Example: all
    /// three drawers plus a level-up give 0.5, 1.5 and 2.5 s for the drawers, 3.5 s for the badge,
    /// 4.5 s for the level-up and 5.5 s for the buttons. A repeat pass with no record gives the
    /// star drawer at 0.5 s, the badge at 1.5 s and the buttons at 2.5 s.
    /// </summary>
    private void StartAnimationBenefit()
    {

        float delayTime = 0.5f;
        if (needShowBenefit[0])
        {
            Invoke("AnimationBenefit1", delayTime);
            delayTime++;
        }
        if (needShowBenefit[1])
        {
            Invoke("AnimationBenefit2", delayTime);
            delayTime++;
        }
        if (needShowBenefit[2])
        {
            Invoke("AnimationBenefit3", delayTime);
            delayTime++;
        }
        Invoke("AnimationBenefitBarge", delayTime);
        delayTime++;
        if (needShowLevelUp)
        {
            Invoke("AnimationLevelUp", delayTime);
            delayTime++;
        }
        Invoke("AnimationBenefitBotton", delayTime);
    }

    /// <summary>
    /// The modulo takes the level's position within a run of six ids. The next level is unlocked
    /// only when that position equals the chapter's current unlock level, so replaying an older
    /// level unlocks nothing. Example: id 13 gives 13 % 6 = 1.
    /// </summary>
    private void UnlockNextLevel()
    {
        int currentLevelId = LevelInfoManager.GetSelectedLevelInfo().Id;
        if (ChapterInfoData.datas[LevelInfoManager.GetSelectedLevelInfo().ChapterId].CurrentUnlockLevel == currentLevelId % 6)
        {
            LevelInfoManager.UnlockNextLevel(LevelInfoManager.GetSelectedLevelInfo().ChapterId);
        }
    }

    /// <summary>
    /// Sends the player to the car view with no recommended car (rmdCarId -1), so they can upgrade
    /// the current one.
    /// </summary>
    private void BackToCarViewForUpgrade(GameObject btn)
    {
        CarView.rmdCarId = -1;
        CarView.entry = (int)CarView.EntryEnum.resultFailBetterCar;
        delBackToCarView(null);
    }

    /// <summary>
    /// Sends the player to the car view with betterCarId recommended, using the same entry value as
    /// the upgrade path.
    /// </summary>
    private void BackToCarViewForBetterCar(GameObject btn)
    {
        CarView.rmdCarId = betterCarId;
        CarView.entry = (int)CarView.EntryEnum.resultFailBetterCar;
        delBackToCarView(null);
    }

    /// <summary>
    /// Shows or hides the video reward button. The reward amount and icon are updated only when the
    /// button is shown.
    /// </summary>
    public void ShowVideoButton(bool show, string spriteName, string count)
    {
        btnVideo.gameObject.SetActive(show);
        if (show)
        {
            labelVideoReward.text = count;
            spriteVideoIcon.spriteName = spriteName;
        }
    }

    /// <summary>
    /// Entry point called with the race outcome. registers is ordered by finishing position,
    /// because row i is labelled i + 1. star is the star count and isFirstPass marks a first clear.
    /// The award-rank and regular branches share the lap, total and ranking table logic but differ
    /// in rewards and uploads.
    /// </summary>
    public void UpdateResult(bool isWin, int rank, RaceRegister hero, RaceRegister[] registers, bool isFirstPass, int star)
    {
        // Clears any previous suggestion, so the offer in AnimationResultBotton appears only if
        // OnLevelFailed sets it again during this call.
        suggestCarId = 0;
        btnVideo.gameObject.SetActive(PlatformUtil.QX_HasVideo());
        if (isWin)
            ShowVideoButton(PlatformUtil.QX_HasVideo(), "IconCoin", "200");
        else
            ShowVideoButton(PlatformUtil.QX_HasVideo(), "IconN2O", "3");



        if (SceneConstant.isAwardRank)
        {
            // Award-rank branch: it keeps the counters needed for the upload and shows the
            // match-end image instead of stars or the pass banner. Retry and upload are hidden
            // here.
            n2oCount = hero.TotalN2OFireCount;
            crashCount = hero.TotalCrashRoadCount;
            isCurrentWin = isWin;
            LevelInfo levelInfo = LevelInfoManager.GetSelectedLevelInfo();
            savedRecordTime = levelInfo.RecordTime;
            labelTime.text = Utils.ConvertTime2String(hero.totalTime);
            btnUpload.Hide();
            btnRetry.Hide();
            panelStar.SetActive(false);
            imgPass.gameObject.SetActive(false);
            imgMatchEnd.gameObject.SetActive(true);

            // Builds one row per lap up to the track's circle count and hides the extra rows. A
            // lap time of 0 or less means the lap was not finished: it shows the mode's unfinished
            // text and sets totalTime to -1. Example: laps of 30.2 and 31.0 followed by an
            // unfinished lap give 61.2, then -1.
            RaceRegister.LapInfo[] lapInfos = hero.laps;
            float totalTime = 0f;
            for (int i = 0; i < widgetLabelLap.Length; i++)
            {
                if (RaceManager.levelConfig.circles > i)
                {
                    labelLap1[i].text = string.Format(i18n.GetString(133), i + 1);
                    labelLap3[i].text = string.Format(i18n.GetString(142), lapInfos[i].n2oFireCount, lapInfos[i].crashRoadSideCount);
                    if (lapInfos[i].time > 0)
                    {
                        labelLap2[i].text = Utils.ConvertTime2String(lapInfos[i].time);
                        totalTime += lapInfos[i].time;
                    }
                    else
                    {
                        if (levelInfo.RaceType.Id == ModeInfoData.MODE_DUEL)
                        {
                            labelLap2[i].text = i18n.GetString(135);
                        }
                        if (levelInfo.RaceType.Id == ModeInfoData.MODE_TIME_LIMIT)
                        {
                            labelLap2[i].text = i18n.GetString(136);
                        }
                        totalTime = -1;
                    }

                }
                else
                {
                    widgetLabelLap[i].SetActive(false);
                }
            }
            // On tracks with fewer than three laps, the total row moves to the position of the
            // first unused lap row. Example: 2 circles puts it where row index 2 would be.
            if (RaceManager.levelConfig.circles < 3)
            {
                widgetLabelTotal.transform.localPosition = widgetLabelLap[RaceManager.levelConfig.circles].transform.localPosition;
            }

            // An unconfirmed popup is handled immediately as confirmed. GameSettings.HasPopup is
            // therefore already 1 when the record check below runs, so a record upload starts at
            // once instead of being deferred.
            if (GameSettings.HasPopup == 0)
            {
                InputDialogConfirm(null, ComponentConstant.UPDATE_INFO_TYPE_AFTER_GAME, true);
            }

            // A race counts as a record when it finished faster than a stored positive record, or
            // when no record is stored (0 or less). Example: record 65.00 with total 63.40
            // qualifies; total -1 against a record of 65.00 does not.
            if (((levelInfo.RecordTime > totalTime && totalTime > 0 && levelInfo.RecordTime > 0) || levelInfo.RecordTime <= 0))
            {
                textRecord.spriteName = i18n.GetString(641);
                textRecord.gameObject.SetActive(true);
                newRecodeTime = totalTime;
                if (GameSettings.HasPopup == 1)
                {
                    DoUploadMatchRecode(null);
                }
                else
                {
                    needUpload = true;
                }
                // The benefit button stays hidden while the upload runs. OnUploadCallback,
                // OnRequestCallback or DoCancelMatch shows it again.
                btnShowBenefit.Hide();
            }

            // Shows the total and the gap to the record with two decimals. Example: record 65.00
            // and total 63.40 give diffTime 1.60 with text 140; a total of 66.00 gives -1.00,
            // shown as 1.00 with text 141.
            if (totalTime > 0)
            {
                if (levelInfo.RecordTime > 0)
                {
                    float diffTime = levelInfo.RecordTime - totalTime;
                    if (diffTime > 0)
                    {
                        labelTotalTime.text = Utils.ConvertTime2String(totalTime);
                        labelTotalRecord.text = string.Format(i18n.GetString(137), Utils.ConvertTime2String(levelInfo.RecordTime))
                                + string.Format(i18n.GetString(140), diffTime.ToString("f2"));
                    }
                    else
                    {
                        labelTotalTime.text = Utils.ConvertTime2String(totalTime);
                        labelTotalRecord.text = string.Format(i18n.GetString(137), Utils.ConvertTime2String(levelInfo.RecordTime))
                                + string.Format(i18n.GetString(141), (-diffTime).ToString("f2"));
                    }
                }
                else
                {
                    labelTotalTime.text = Utils.ConvertTime2String(totalTime);
                    labelTotalRecord.gameObject.SetActive(false);
                }
            }
            else
            {
                if (levelInfo.RaceType.Id == ModeInfoData.MODE_DUEL)
                {
                    labelTotalTime.text = i18n.GetString(135);
                    labelTotalRecord.gameObject.SetActive(false);
                }
                if (levelInfo.RaceType.Id == ModeInfoData.MODE_TIME_LIMIT)
                {
                    labelTotalTime.text = i18n.GetString(136);
                    labelTotalRecord.gameObject.SetActive(false);
                }

            }


            // The table has eight fixed rows, and entries past the eighth register are not shown.
            // The hero's row is wrapped in NGUI colour markup [FFFF00]...[-]. In duel mode only
            // the first two rows show times. In time-limit mode, other racers show the failure
            // text if they did not finish or were slower than TimeLimitPassStandard[2].
            for (int i = 0; i < 8; i++)
            {
                if (registers.Length > i)
                {
                    widgetResults[i].SetActive(true);
                    imgCarClass[i].spriteName = "Icon" + registers[i].vehicle.carInfo.ClassType.ClassTypeName;
                    if (registers[i].vehicle.isHero)
                    {
                        labelPlayerIndex[i].text = "[FFFF00]" + (i + 1) + "[-]";
                        labelPlayerNames[i].text = "[FFFF00]" + registers[i].vehicle.namePlayer + "[-]";
                        labelPlayerCarNames[i].text = "[FFFF00]" + registers[i].vehicle.carName + "[-]";

                        if (levelInfo.RaceType.Id == ModeInfoData.MODE_DUEL)
                        {
                            if (i > 1)
                            {
                                labelTimes[i].text = "[FFFF00]" + i18n.GetString(135) + "[-]";
                            }
                            else
                            {
                                labelTimes[i].text = "[FFFF00]" + Utils.ConvertTime2String(registers[i].totalTime) + "[-]";
                            }
                        }
                        else if (levelInfo.RaceType.Id == ModeInfoData.MODE_TIME_LIMIT)
                        {
                            if (registers[i].totalTime < 0)
                            {
                                labelTimes[i].text = "[FFFF00]" + i18n.GetString(136) + "[-]";
                            }
                            else
                            {
                                labelTimes[i].text = "[FFFF00]" + Utils.ConvertTime2String(registers[i].totalTime) + "[-]";
                            }
                        }
                        else
                        {
                            labelTimes[i].text = "[FFFF00]" + Utils.ConvertTime2String(registers[i].totalTime) + "[-]";
                        }
                    }
                    else
                    {
                        labelPlayerIndex[i].text = (i + 1) + string.Empty;
                        labelPlayerNames[i].text = registers[i].vehicle.namePlayer;
                        labelPlayerCarNames[i].text = registers[i].vehicle.carName;
                        if (levelInfo.RaceType.Id == ModeInfoData.MODE_DUEL)
                        {
                            if (i > 1)
                            {
                                labelTimes[i].text = i18n.GetString(135);
                            }
                            else
                            {
                                labelTimes[i].text = Utils.ConvertTime2String(registers[i].totalTime);
                            }
                        }
                        else if (levelInfo.RaceType.Id == ModeInfoData.MODE_TIME_LIMIT)
                        {
                            if (!registers[i].isFinishedLaps || registers[i].totalTime > levelInfo.TimeLimitPassStandard[2])
                            {
                                labelTimes[i].text = i18n.GetString(136);
                            }
                            else
                            {
                                labelTimes[i].text = Utils.ConvertTime2String(registers[i].totalTime);
                            }
                        }
                        else
                        {
                            labelTimes[i].text = Utils.ConvertTime2String(registers[i].totalTime);
                        }
                    }
                }
                else
                {
                    widgetResults[i].SetActive(false);
                }
            }
            for (int i = 0; i < 3; i++)
            {
                labelLapMode[i].gameObject.SetActive(false);
            }

            // The title combines the finishing rank with the total time text, which was set from
            // the hero's totalTime at the start of this branch.
            labelTitle.text = string.Format(i18n.GetString(143), rank, labelTime.text) ;
            StartAnimationResult();
        }
        else
        {

            isCurrentWin = isWin;
            LevelInfo levelInfo = LevelInfoManager.GetSelectedLevelInfo();
            savedRecordTime = levelInfo.RecordTime;
            labelTotal.text = i18n.GetString(138);
            // Regular branch. The archive and its id are captured before any rewards, so later
            // comparisons can tell whether this race promoted the player.
            oldArchiveInfo = ArchiveInfoManager.GetCurrentArchivement();

            int archiveId = ArchiveInfoManager.GetCurrentArchivement().Id;
            int archiveExamId = -1;
            if (isWin)
            {
                UMengConstant.OnEvent("Pass", string.Format("{0}_PassCnt", levelInfo.GID));
                UMengConstant.FinishLevel("Level-" + levelInfo.Id);
                // On a win, the level-up text describes the next archive while one exists below
                // index 9. The chapter-unlock text is set only if that chapter is still locked;
                // the N2O bonus text is always appended.
                if (archiveId + 1 < 9)
                {
                    if (ChapterInfoData.datas[archiveId + 1].IsLocked())
                    {
                        labelLevelUp.text = string.Format(i18n.GetString(167), ChapterInfoData.datas[archiveId + 1].NameString);
                    }
                    labelLevelUp.text += string.Format(i18n.GetString(168), ArchiveInfoData.datas[archiveId + 1].N2OAddon);
                }
                else
                {
                    labelLevelUp.text = string.Empty;
                }

                if (levelInfo.ChapterId == ChapterInfoData.CHAPTER_EXAM)
                {
                    // Exam win: the upload button returns to the level list, retry is hidden, the
                    // benefit button opens the exam variant, and a PASS banner replaces the stars.
                    btnUpload.SetDelegate(delReturnToLevel);
                    btnRetry.Hide();
                    btnShowBenefit.SetDelegate(ShowPanelExamBenefit);
                    panelStar.SetActive(false);
                    imgPass.gameObject.SetActive(true);
                    imgPass.spriteName = "TextPASS";

                    // Turns the level into a 1-based position within the exam chapter. Example:
                    // the exam chapter's first level gives 1, and its third gives 3.
                    archiveExamId = levelInfo.Id - LevelInfoManager.GetExamChapter().LevelInfos[0].Id + 1;
                    if (!ArchiveInfoData.datas[archiveExamId].IsObtainedByExam)
                    {
                        UMengConstant.OnEvent("CarUse", string.Format("{0}_{1}", 
                            levelInfo.GID, hero.vehicle.carInfo.GID));
                        string failTimeStr;
                        // Groups fail counts for analytics: 0 to 5 become "00" to "05", 6 to 10
                        // become "10", and more become "20". Example: 3 gives "03" and 7 gives
                        // "10".
                        if (levelInfo.FailTimes <= 5) failTimeStr = "0" + levelInfo.FailTimes;
                        else if (levelInfo.FailTimes <= 10) failTimeStr = "10";
                        else failTimeStr = "20";
                        UMengConstant.CheckPassEventFirstPass(levelInfo.GID, failTimeStr);
                    }
                    
                    if (archiveExamId < 9)
                    {
                        if (ChapterInfoData.datas[archiveExamId].IsLocked())
                        {
                            labelLevelUp.text = string.Format(i18n.GetString(167), ChapterInfoData.datas[archiveExamId].NameString);
                        }
                        labelLevelUp.text += string.Format(i18n.GetString(168), ArchiveInfoData.datas[archiveExamId].N2OAddon);
                    }
                    else
                    {
                        labelLevelUp.text = string.Empty;
                    }
                    // Grants the archive through the exam, then marks the first archiveExamId * 6
                    // entries of LevelInfoData.datas as having their skill point collected.
                    // Example: archiveExamId 2 covers indices 0 to 11.
                    ArchiveInfoData.datas[archiveExamId].ObtainByExam();
                    for (int i = 0; i < archiveExamId * 6; i++)
                    {
                        if (!LevelInfoData.datas[i].IsSkillPointObtained)
                        {
                            LevelInfoData.datas[i].IsSkillPointObtained = true;
                        }
                    }
                }
                else
                {
                    // UnlockStars of 0 means the level was never cleared before, so the
                    // first-clear and star analytics are sent only once per level.
                    if (levelInfo.UnlockStars == 0) {
                        UMengConstant.OnEvent("CarUse", string.Format("{0}_{1}",
                            levelInfo.GID, hero.vehicle.carInfo.GID));
                        string failTimeStr = "";
                        if (levelInfo.FailTimes <= 5) failTimeStr = "0" + levelInfo.FailTimes;
                        else if (levelInfo.FailTimes <= 10) failTimeStr = "10";
                        else failTimeStr = "20";
                        UMengConstant.CheckPassEventFirstPass(levelInfo.GID, failTimeStr);
                        if (star != 0)
                        {                            
                            UMengConstant.OnEvent("Pass", string.Format("{0}_Star{1}", levelInfo.GID, star));
                        }
                    }
                    panelStar.SetActive(true);
                    imgPass.gameObject.SetActive(false);
                    // The new star count is stored on the level and in starsCount, which drives
                    // the star animation.
                    levelInfo.UnlockStars = star;
                    starsCount = star;

                    labelBenefitTitle[0].text = i18n.GetString(145);
                    labelBenefitCoin[0].text = "+" + levelInfo.FirstPassRewardCoin;
                    labelBenefitSkillPoint[0].text = "+" + levelInfo.FirstPassRewardSkilPoint;
                    // Star rewards are indexed from three stars down: 3 stars read index 0 and 1
                    // star reads index 2. The title key follows the same mapping, from 146 to 148.
                    // Only the star reward is granted here; the first-pass and record rewards are
                    // granted further down.
                    labelBenefitTitle[1].text = i18n.GetString(146 + star - 1);
                    labelBenefitCoin[1].text = "+" + levelInfo.StarRewardCoin[3 - star];
                    labelBenefitSkillPoint[1].text = "+" + levelInfo.StarRewardSkillPoint[3 - star];

					GameSettings.AddCountCoin(levelInfo.StarRewardCoin[3 - star]);
                    ArchiveInfoManager.AddSkillPoint(levelInfo.StarRewardSkillPoint[3 - star]);

                    labelBenefitTitle[2].text = i18n.GetString(149);
                    labelBenefitCoin[2].text = "+" + levelInfo.RecordRewardCoin;
                    labelBenefitSkillPoint[2].text = "+" + levelInfo.RecordRewardSkillPoint;
                    imgHint.spriteName = i18n.GetString(637 + star - 1);

                    UnlockNextLevel();
                }

            }
            else
            {
                // Loss: failure analytics are sent first. The fail count and car suggestion are
                // recorded only for exams whose archive is not yet earned, or for regular levels
                // never cleared.
                UMengConstant.FailLevel("Level-" + levelInfo.Id);
                UMengConstant.OnEvent("Pass", string.Format("{0}_FailCnt", levelInfo.GID));
                if (levelInfo.ChapterId == ChapterInfoData.CHAPTER_EXAM)
                {
                    panelStar.SetActive(false);

                    imgPass.gameObject.SetActive(true);
                    imgPass.spriteName = "TextFAIL";

                    if (!ArchiveInfoData.datas[archiveId].IsObtainedByExam)
                    {
                        levelInfo.Fail();
                        OnLevelFailed(levelInfo,hero);
                    }
                }
                else 
                {
                    panelStar.SetActive(true);

                    imgPass.gameObject.SetActive(false);

                    if (levelInfo.UnlockStars == 0)
                    {
                        levelInfo.Fail();
                        OnLevelFailed(levelInfo, hero);
                    }
                }
                // If the car is below its last upgrade entry, upgrading is suggested. Example:
                // with 5 upgrade entries and level 3, 3 < 4, so the upload button opens the car
                // view for upgrading.
                if (hero.vehicle.carInfo.CurrentMaxSpeedLevel < hero.vehicle.carInfo.UpgradeInfos.Length - 1)
                {
                    labelLoseTop.text = string.Format(i18n.GetString(160), hero.vehicle.carInfo.CarName);
                    btnUpload.SetDelegate(BackToCarViewForUpgrade);
                }
                else
                {
                    int limitId = levelInfo.LimitId;
                    // With a class limit, the next car id is suggested unless the hero already
                    // drives the last car of that class list. With an empty list, retry is
                    // offered.
                    if (levelInfo.LimitType.Id == LimitInfoData.LIMIT_MAX_CLASS)
                    {
                        List<CarInfo> carInfoList = CarInfoManager.GetCurrentCarClassListInfo(limitId);
                        if (carInfoList.Count > 0 && carInfoList[carInfoList.Count - 1].Id != hero.vehicle.carId)
                        {
                            labelLoseTop.text = string.Format(i18n.GetString(161), CarInfoData.datas[hero.vehicle.carId + 1].CarName);
                            betterCarId = hero.vehicle.carId + 1;
                            btnUpload.SetDelegate(BackToCarViewForBetterCar);
                        }
                        else
                        {
                            labelLoseTop.text = i18n.GetString(163);
                            btnUpload.SetDelegate(delRetry);
                        }
                    }
                    else if (levelInfo.LimitType.Id == LimitInfoData.LIMIT_CAR)
                    {
                        // 最高时速为XX的车都用过了
                        labelLoseTop.text = i18n.GetString(163);
                        btnUpload.SetDelegate(delRetry);
                    }
                    else
                    {
                        // For suggested-car, suggested-class or unlimited levels, the next car id
                        // is recommended unless the hero drives the car at CarInfoData.datas[15];
                        // in that case only retry is offered.
                        if (levelInfo.LimitType.Id == LimitInfoData.LIMIT_SUGGEST_CAR
                            || levelInfo.LimitType.Id == LimitInfoData.LIMIT_SUGGEST_CLASS
                            || levelInfo.LimitType.Id == LimitInfoData.LIMIT_NONE)
                        {
                            if (hero.vehicle.carId != CarInfoData.datas[15].Id)
                            {
                                labelLoseTop.text = string.Format(i18n.GetString(161), CarInfoData.datas[hero.vehicle.carId + 1].CarName);
                                betterCarId = hero.vehicle.carId + 1;
                                btnUpload.SetDelegate(BackToCarViewForBetterCar);
                            }
                            else
                            {
                                labelLoseTop.text = i18n.GetString(163);
                                btnUpload.SetDelegate(delRetry);
                            }
                        }
                        else
                        {
                            labelLoseTop.text = i18n.GetString(163);
                            btnUpload.SetDelegate(delRetry);
                        }
                    }
                }
                // Every loss reactivates the upload button, whose delegate was chosen above. This
                // also holds in languages where Awake hid it.
                btnUpload.gameObject.SetActive(true);
            }
            // Same lap breakdown as the award-rank branch: unfinished laps force totalTime to -1,
            // and rows past the circle count are hidden.
            RaceRegister.LapInfo[] lapInfos = hero.laps;
            float totalTime = 0f;
            for (int i = 0; i < widgetLabelLap.Length; i++)
            {
                if (RaceManager.levelConfig.circles > i)
                {
                    labelLap1[i].text = string.Format(i18n.GetString(133), i + 1);
                    labelLap3[i].text = string.Format(i18n.GetString(142), lapInfos[i].n2oFireCount, lapInfos[i].crashRoadSideCount);
                    if (lapInfos[i].time > 0)
                    {
                        labelLap2[i].text = Utils.ConvertTime2String(lapInfos[i].time);
                        totalTime += lapInfos[i].time;
                    }
                    else
                    {
                        if (levelInfo.RaceType.Id == ModeInfoData.MODE_DUEL)
                        {
                            labelLap2[i].text = i18n.GetString(135);
                        }
                        if (levelInfo.RaceType.Id == ModeInfoData.MODE_TIME_LIMIT)
                        {
                            labelLap2[i].text = i18n.GetString(136);
                        }
                        totalTime = -1;
                    }

                }
                else
                {
                    widgetLabelLap[i].SetActive(false);
                }
            }
            if (RaceManager.levelConfig.circles < 3)
            {
                widgetLabelTotal.transform.localPosition = widgetLabelLap[RaceManager.levelConfig.circles].transform.localPosition;
            }
            // Rewards for the first pass and the record apply only to non-exam wins.
            if (isWin && levelInfo.ChapterId != ChapterInfoData.CHAPTER_EXAM)
            {
                if (isFirstPass)
                {

                    GameSettings.AddCountCoin(levelInfo.FirstPassRewardCoin);

                    // The first-pass skill point is granted only for chapters at or beyond the
                    // current archive, and only once. It is marked as earned by play. If it was
                    // already collected, the number is hidden and text 112 or 152 explains how it
                    // was obtained.
                    if (levelInfo.ChapterId >= ArchiveInfoManager.GetCurrentArchivement().Id
                        && !levelInfo.IsSkillPointObtained)
                    {
                        levelInfo.IsSkillPointObtained = true;
                        levelInfo.IsSkillPointObtainedByPlay = true;
                        ArchiveInfoManager.AddSkillPoint(levelInfo.FirstPassRewardSkilPoint);
                        labelBenefitSkillPointGet.gameObject.SetActive(false);
                    }
                    else if (levelInfo.IsSkillPointObtained)
                    {
                        labelBenefitSkillPoint[0].gameObject.SetActive(false);
                        if (levelInfo.IsSkillPointObtainedByPlay)
                        {
                            labelBenefitSkillPointGet.text = i18n.GetString(112);
                        }
                        else
                        {
                            labelBenefitSkillPointGet.text = i18n.GetString(152);
                        }
                    }
                    else
                    {
                        labelBenefitSkillPointGet.gameObject.SetActive(false);
                    }

                }
                else
                {
                    // On a repeat pass the first-pass drawer is skipped. The star drawer takes the
                    // first drawer's slide-in offset and the record drawer takes the star
                    // drawer's, so the remaining drawers close the gap.
                    widgetBenefit[2].positionOffSetIn = widgetBenefit[1].positionOffSetIn;
                    widgetBenefit[1].positionOffSetIn = widgetBenefit[0].positionOffSetIn;
                    needShowBenefit[0] = false;
                }

                // Same record test as the award-rank branch. A record grants coins and skill
                // points and shows the banner: key 640 for a first pass, key 641 otherwise.
                // Without a record the record drawer is dropped.
                if ((levelInfo.RecordTime > totalTime && totalTime > 0 && levelInfo.RecordTime > 0) || levelInfo.RecordTime <= 0)
                {
                    GameSettings.AddCountCoin(levelInfo.RecordRewardCoin);
                    ArchiveInfoManager.AddSkillPoint(levelInfo.RecordRewardSkillPoint);
                    if (isFirstPass)
                    {
                        textRecord.spriteName = i18n.GetString(640);
                    }
                    else
                    {
                        textRecord.spriteName = i18n.GetString(641);
                    }
                    textRecord.gameObject.SetActive(true);
                }
                else
                {
                    needShowBenefit[2] = false;
                }
            }

            if (totalTime > 0)
            {
                if (levelInfo.RecordTime > 0)
                {
                    float diffTime = levelInfo.RecordTime - totalTime;
                    if (diffTime > 0)
                    {
                        labelTotalTime.text = Utils.ConvertTime2String(totalTime);
                        labelTotalRecord.text = string.Format(i18n.GetString(137), Utils.ConvertTime2String(levelInfo.RecordTime))
                                + string.Format(i18n.GetString(140), diffTime.ToString("f2"));
                    }
                    else
                    {
                        labelTotalTime.text = Utils.ConvertTime2String(totalTime);
                        labelTotalRecord.text = string.Format(i18n.GetString(137), Utils.ConvertTime2String(levelInfo.RecordTime))
                                + string.Format(i18n.GetString(141), (-diffTime).ToString("f2"));
                    }
                }
                else
                {
                    labelTotalTime.text = Utils.ConvertTime2String(totalTime);
                    labelTotalRecord.gameObject.SetActive(false);
                }
            }
            else
            {
                if (levelInfo.RaceType.Id == ModeInfoData.MODE_DUEL)
                {
                    labelTotalTime.text = i18n.GetString(135);
                    labelTotalRecord.gameObject.SetActive(false);
                }
                if (levelInfo.RaceType.Id == ModeInfoData.MODE_TIME_LIMIT)
                {
                    labelTotalTime.text = i18n.GetString(136);
                    labelTotalRecord.gameObject.SetActive(false);
                }

            }
            // The stored record is replaced by this race's total only after all comparisons and
            // labels above have used the old value. savedRecordTime keeps the old value for
            // ShowOnlineButton.
            levelInfo.RecordTime = totalTime;

            if (totalTime == -1)
            {
                if (levelInfo.RaceType.Id == ModeInfoData.MODE_DUEL)
                {
                    labelTime.text = i18n.GetString(135);
                }
                if (levelInfo.RaceType.Id == ModeInfoData.MODE_TIME_LIMIT)
                {
                    labelTime.text = i18n.GetString(136);
                }
            }
            else
            {
                labelTime.text = Utils.ConvertTime2String(totalTime);
            }

            // Time-limit mode lists each pass standard, numbered labelLapMode.Length - i (3, 2, 1
            // for three labels), with the margin. Example: standard 90.00 and total 85.50 give
            // diffTime 4.50, shown as "+" with text 20; a total of 92.00 gives "-" 2.00 with text
            // 21.
            if (levelInfo.RaceType.Id == ModeInfoData.MODE_TIME_LIMIT)
            {
                for (int i = 0; i < labelLapMode.Length; i++)
                {
                    if (totalTime == -1)
                    {
                        labelLapMode[i].text = string.Format(i18n.GetString(139), labelLapMode.Length - i,
                                                        Utils.ConvertTime2String(levelInfo.TimeLimitPassStandard[i]),
                                                        i18n.GetString(136));
                    }
                    else
                    {
                        float diffTime = levelInfo.TimeLimitPassStandard[i] - totalTime;
                        if (diffTime > 0)
                        {
                            string diffTimeStr = "+" + Utils.ConvertTime2String(diffTime);
                            labelLapMode[i].text = string.Format(i18n.GetString(139), labelLapMode.Length - i,
                                                            Utils.ConvertTime2String(levelInfo.TimeLimitPassStandard[i]),
                                                            string.Format(i18n.GetString(20), diffTimeStr));
                        }
                        else
                        {
                            string diffTimeStr = "-" + Utils.ConvertTime2String(-diffTime);
                            labelLapMode[i].text = string.Format(i18n.GetString(139), labelLapMode.Length - i,
                                                            Utils.ConvertTime2String(levelInfo.TimeLimitPassStandard[i]),
                                                            string.Format(i18n.GetString(21), diffTimeStr));
                        }

                    }
                }
            }
            else
            {
                widgetLapMode.SetActive(false);
            }
            // 经验
            if (isWin)
            {
                if (levelInfo.ChapterId == ChapterInfoData.CHAPTER_EXAM)
                {
                    // A higher archive id than the one captured before rewards means the exam
                    // promoted the player. That enables the level-up step and its analytics;
                    // otherwise text 113 is shown.
                    if (archiveId < ArchiveInfoManager.GetCurrentArchivement().Id)
                    {
                        labelExamArchive.text = string.Format(i18n.GetString(164), ArchiveInfoData.datas[archiveExamId].SkillPoint)
                            + string.Format(i18n.GetString(165), ArchiveInfoData.datas[archiveExamId].ArchiveName);
                        UMengConstant.OnEvent("Rank", string.Format("{0}_{1}", ArchiveInfoData.datas[archiveExamId].GID, levelInfo.GID));
                        UMengConstant.SetPlayerLevel(ArchiveInfoManager.GetCurrentArchivement().Id);
                        needShowLevelUp = true;
                    }
                    else
                    {
                        labelExamArchive.text = i18n.GetString(113);
                        needShowLevelUp = false;
                    }
                    // Non-Chinese languages show the archive name as text, while Chinese shows its
                    // icon sprite instead.
                    if (i18n.CurrentLanguage != (int)LanguageManager.Language.CHINESE)
                    {
                        imgArchive.gameObject.SetActive(false);
                        labelArchive.text = ArchiveInfoData.datas[archiveExamId].ArchiveName;
                    }
                    else
                    {
                        labelArchive.gameObject.SetActive(false);
                        imgArchive.spriteName = ArchiveInfoData.datas[archiveExamId].Icon;
                    }
                    imgExamBargeBackground.spriteName = ArchiveInfoData.datas[archiveExamId].IconLarge;
                    imgExamBargeForeground.spriteName = ArchiveInfoData.datas[archiveExamId].IconForeground;
                }
                else
                {
                    // With no promotion, the hint names the next archive and the skill points
                    // still missing; at archive 9 or above it shows the total instead. Example: a
                    // next archive needing 120 with 95 held shows 25.
                    if (archiveId == ArchiveInfoManager.GetCurrentArchivement().Id)
                    {
                        if (archiveId < 9)
                        {
                            labelBenefitHint.text = string.Format(i18n.GetString(166), ArchiveInfoData.datas[archiveId + 1].ArchiveName,
                                ArchiveInfoData.datas[archiveId + 1].SkillPoint - ArchiveInfoManager.SkillPoint);
                        }
                        else
                        {
                            labelBenefitHint.text = string.Format(i18n.GetString(169), ArchiveInfoManager.SkillPoint);
                        }
                        needShowLevelUp = false;
                    }
                    else
                    {
                        labelBenefitHint.text = string.Format(i18n.GetString(151), ArchiveInfoManager.SkillPoint)
                            + string.Format(i18n.GetString(165), ArchiveInfoManager.GetCurrentArchivement().ArchiveName);
                        UMengConstant.OnEvent("Rank", string.Format("{0}_{1}",
                            ArchiveInfoManager.GetCurrentArchivement().GID, levelInfo.GID));
                        UMengConstant.SetPlayerLevel(ArchiveInfoManager.GetCurrentArchivement().Id);
                        needShowLevelUp = true;
                    }
                    for (int i = 0; i < imgBenefitBarge.Length; i++)
                    {
                        imgBenefitBarge[i].spriteName = ArchiveInfoManager.GetCurrentArchivement().Icon;
                    }
                    imgBargeLargeBackground.spriteName = ArchiveInfoManager.GetCurrentArchivement().IconLarge;
                    imgBargeLargeForeground.spriteName = ArchiveInfoManager.GetCurrentArchivement().IconForeground;
                    // The chapter whose index matches the new archive id is unlocked immediately
                    // if it is still locked.
                    if (ChapterInfoData.datas[ArchiveInfoManager.GetCurrentArchivement().Id].IsLocked())
                    {
                        ChapterInfoData.datas[ArchiveInfoManager.GetCurrentArchivement().Id].UnlockChapterImmidietly(null);
                    }
                }
            }
            // Same eight-row ranking table as the award-rank branch, including the hero colour
            // markup and the duel and time-limit rules.
            for (int i = 0; i < 8; i++)
            {
                if (registers.Length > i)
                {
                    widgetResults[i].SetActive(true);
                    imgCarClass[i].spriteName = "Icon" + registers[i].vehicle.carInfo.ClassType.ClassTypeName;
                    if (registers[i].vehicle.isHero)
                    {
                        labelPlayerIndex[i].text = "[FFFF00]" + (i + 1) + "[-]";
                        labelPlayerNames[i].text = "[FFFF00]" + registers[i].vehicle.namePlayer + "[-]";
                        labelPlayerCarNames[i].text = "[FFFF00]" + registers[i].vehicle.carName + "[-]";

                        if (levelInfo.RaceType.Id == ModeInfoData.MODE_DUEL)
                        {
                            if (i > 1)
                            {
                                labelTimes[i].text = "[FFFF00]" + i18n.GetString(135) + "[-]";
                            }
                            else
                            {
                                labelTimes[i].text = "[FFFF00]" + Utils.ConvertTime2String(registers[i].totalTime) + "[-]";
                            }
                        }
                        else if (levelInfo.RaceType.Id == ModeInfoData.MODE_TIME_LIMIT)
                        {
                            if (registers[i].totalTime < 0)
                            {
                                labelTimes[i].text = "[FFFF00]" + i18n.GetString(136) + "[-]";
                            }
                            else
                            {
                                labelTimes[i].text = "[FFFF00]" + Utils.ConvertTime2String(registers[i].totalTime) + "[-]";
                            }
                        }
                        else
                        {
                            labelTimes[i].text = "[FFFF00]" + Utils.ConvertTime2String(registers[i].totalTime) + "[-]";
                        }
                    }
                    else
                    {
                        labelPlayerIndex[i].text = (i + 1) + string.Empty;
                        labelPlayerNames[i].text = registers[i].vehicle.namePlayer;
                        labelPlayerCarNames[i].text = registers[i].vehicle.carName;
                        if (levelInfo.RaceType.Id == ModeInfoData.MODE_DUEL)
                        {
                            if (i > 1)
                            {
                                labelTimes[i].text = i18n.GetString(135);
                            }
                            else
                            {
                                labelTimes[i].text = Utils.ConvertTime2String(registers[i].totalTime);
                            }
                        }
                        else if (levelInfo.RaceType.Id == ModeInfoData.MODE_TIME_LIMIT)
                        {
                            if (!registers[i].isFinishedLaps || registers[i].totalTime > levelInfo.TimeLimitPassStandard[2])
                            {
                                labelTimes[i].text = i18n.GetString(136);
                            }
                            else
                            {
                                labelTimes[i].text = Utils.ConvertTime2String(registers[i].totalTime);
                            }
                        }
                        else
                        {
                            labelTimes[i].text = Utils.ConvertTime2String(registers[i].totalTime);
                        }
                    }
                }
                else
                {
                    widgetResults[i].SetActive(false);
                }
            }
            labelTitle.text = string.Format(i18n.GetString(143), rank, labelTime.text);
            StartAnimationResult();
        }
    }

    /// <summary>
    /// Schedules one PlaySoundWinInvoke per entry in timeArray, in seconds, and only while the
    /// sound switch is 1.
    /// </summary>
    public void PlaySoundWin(float[] timeArray)
    {
        if (GameSettings.SoundSwitch == 1)
        {
            foreach (float time in timeArray)
            {
                Invoke("PlaySoundWinInvoke", time);
            }
        }
    }

    protected void PlaySoundWinInvoke()
    {
        // Each call adds another AudioSource component to this GameObject and plays it.
        AudioSource audioSrc = gameObject.AddComponent<AudioSource>();
        audioSrc.playOnAwake = false;
        audioSrc.Play();
    }

    /// <summary>
    /// Car offered after a loss. Values of 0 or less mean no offer. It is reset at the start of
    /// UpdateResult and set by OnLevelFailed.
    /// </summary>
    private int suggestCarId;
    private CarInfo suggestCarInfo;
    private GameObject suggestCarPanel;

    /// <summary>
    /// Picks a car to suggest once the level's FailCountAtime reaches 1. FindCarNotBuy returns -1
    /// when nothing matches, and the &gt; 0 check ignores that.
    /// </summary>
    private void OnLevelFailed(LevelInfo info, RaceRegister hero)
    {
        if (info.FailCountAtime >= 1)
        {
            int carId = FindCarNotBuy(hero.vehicle.carId);
            if (carId > 0)
            {
                suggestCarId = carId;
            }
        }
    }

    /// <summary>
    /// Called on a loss from AnimationResultBotton. It opens the offer panel with its buttons bound
    /// and builds the car preview.
    /// </summary>
    private void ShowSuggestCar()
    {
        if (suggestCarId > 0)
        {
            panelSuggest.SetActive(true);
            btnSuggestOk.SetDelegate(OnSuggestOk);
            btnSuggestCancel.SetDelegate(OnSuggestCancel);

            CreateSuggestCar(suggestCarId);
        }
    }

    /// <summary>
    /// Scans ids from the hero's current car up to CarInfoManager.CarMaxIndex, both inclusive. It
    /// returns the first locked car whose buy shop PharseType id is 0, or -1 when none matches.
    /// </summary>
    private int FindCarNotBuy(int currentCarId)
    {
        for (int i = currentCarId; i <= CarInfoManager.CarMaxIndex; ++i)
        {
            CarInfo car = CarInfoManager.GetCarInfoById(i);
            ShopInfo shop = car.BuyShopInfo;
            if (car.IsLocked && shop.PharseType.Id == 0)
            {
                Debug.Log("find a car:" + car.CarName);
                return i;
            }
        }
        return -1;
    }

    private void CreateSuggestCar(int carId)
    {
        suggestCarInfo = CarInfoManager.GetCarInfoById(carId);
        // The panel is created far below the origin, at y = -10000, and the preview car is
        // attached to its holder with its local transform reset.
        suggestCarPanel = (GameObject)Instantiate(prefabSuggestCarPanel, new Vector3(0, -10000, 0), Quaternion.identity);
        Transform holder = suggestCarPanel.transform.Find("holder");
        GameObject go = CarFacotry.CreateViewCar(suggestCarInfo.Alias, holder.localPosition,holder.localRotation);
        Transform trans = go.transform;
        trans.parent = holder;
        trans.localScale = Vector3.one;
        trans.localEulerAngles = Vector3.zero;
        trans.localPosition = Vector3.zero;

        // The shadow is destroyed and every Body child whose name starts with "Light" is disabled.
        // The lookups assume a Body child exists.
        Transform shadow = trans.FindChild("Shadow");
        if (null != shadow)
        {
            GameObject.Destroy(shadow.gameObject);
        }

        Transform body = trans.FindChild("Body");
        for (int i = 0; i < body.childCount; ++i)
        {
            Transform child = body.GetChild(i);
            if (child.name.StartsWith("Light"))
            {
                child.gameObject.SetActive(false);
            }
        }

        MaterialFactory.SetupForView(go, suggestCarInfo.GetCurrentSelectedPaint());

        labelSuggestTitle.text = string.Format("Driving [FFFF00]{0}[-] is easy to Pass", suggestCarInfo.CarName);
        // Coin and N2O bonuses depend on the car's class. The price is PharseCurrency divided by
        // 100; for example, 600 is passed to the format as 6.00.
        labelSuggestCoins.text = "x" + GetCoinsCount(suggestCarInfo.ClassType.Id);
        labelSuggestN2O.text = "x" + GetN2OCount(suggestCarInfo.ClassType.Id);
        labelSuggestPrice.text = string.Format(i18n.GetString(496), suggestCarInfo.BuyShopInfo.PharseCurrency / 100.0f);
    }

    private void OnSuggestOk(GameObject go)
    {
        Debug.Log("OnSuggestOk:");
        // Starts the unlock purchase; UnlockCarSuccess runs only when it succeeds.
        suggestCarInfo.UnlockCar(null, UnlockCarSuccess);
    }

    /// <summary>
    /// After a purchase, the panel and preview are removed, the class bonuses are added, the bought
    /// car becomes current and the race restarts.
    /// </summary>
    private void UnlockCarSuccess(GameObject go)
    {
        panelSuggest.SetActive(false);
        if (null != suggestCarPanel)
        {
            GameObject.Destroy(suggestCarPanel);
            suggestCarPanel = null;
        }
        GameSettings.AddCountCoin(GetCoinsCount(suggestCarInfo.ClassType.Id));
        GameSettings.AddCountN2O(GetN2OCount(suggestCarInfo.ClassType.Id));

        CarInfoManager.ChangeCarById(suggestCarId);
        StartGameInvoke();
    }

    /// <summary>
    /// Points RaceGhostManager at the selected level, then loads the RestartGame scene.
    /// </summary>
    protected static void StartGameInvoke()
    {
        LevelInfo levelInfo = LevelInfoManager.GetSelectedLevelInfo();
        RaceGhostManager.currentLevelInfo = levelInfo;
        AIInfo[] aiInfoArray = AIInfoManager.GetAIInfosByLevelId(levelInfo.Id);

        VehicleInfo heroInfo = new VehicleInfo(true, GameSettings.HeroName, GameSettings.HeroHead, CarInfoManager.GetCurrentCarInfo());
        Application.LoadLevel("RestartGame");
    }

    /// <summary>
    /// Purchase bonus coins by class id: 0 gives 50000, 1 gives 30000, 2 gives 20000, 3 gives
    /// 10000, and any other id gives 0.
    /// </summary>
    private int GetCoinsCount(int classType)
    {
        switch (classType)
        {
            case 0:
                return 50000;
            case 1:
                return 30000;
            case 2:
                return 20000;
            case 3:
                return 10000;
            default:
               return 0;
        }
    }

    /// <summary>
    /// Purchase bonus N2O by class id, from 10 for class 0 down to 2 for class 3, and 0 for any
    /// other id.
    /// </summary>
    private int GetN2OCount(int classType)
    {
        switch (classType)
        {
            case 0:
                return 10;
            case 1:
                return 6;
            case 2:
                return 4;
            case 3:
                return 2;
            default:
                return 0;
        }
    }

    /// <summary>
    /// Declines the offer: the panel closes and the preview object is destroyed without a purchase.
    /// </summary>
    private void OnSuggestCancel(GameObject go)
    {
        Debug.Log("OnSuggestOk:");
        panelSuggest.SetActive(false);
        if (null != suggestCarPanel)
        {
            GameObject.Destroy(suggestCarPanel);
            suggestCarPanel = null;
        }
    }
}
