/*
 * Builds and runs the end-of-race result screen. Create instantiates the result prefab and calls
 * Init with the race registers, which picks out the hero's register and then runs AnalyzeResult.
 * AnalyzeResult sends analytics events, works out the winner flag, star count and unlock, saves a
 * best time, passes all of it to NewResultView.UpdateResult, and plays sounds and an interstitial
 * ad. Awake hooks the view's buttons to the handlers in this class; they load other scenes,
 * restart the race (after a purchase for chapter 9 levels), or show online rankings and a rewarded
 * video.
 */
using UnityEngine;
using System;

/// <summary>
/// Because it is a MadEventHandler, ShowVideoAds can pass this controller to QX_ShowVideo, and the
/// ad callbacks OnAdClosed and OnAdRewarded land here.
/// </summary>
public class NewResultController : AbstractController,MadEventHandler
{
    private NewResultView resultView;
    private RaceRegister[] registers;
    /// <summary>
    /// Set by Init to the register whose vehicle has isHero; AnalyzeResult reads it throughout.
    /// </summary>
    private RaceRegister hero;

    private bool isPass;
    private int medalCount;
    private CarInfo carInfo;
    /// <summary>
    /// Written by AnalyzeResult and read later by OnAdRewarded to choose which reward to give.
    /// </summary>
    private bool isWinner;

    UIEventListener.VoidDelegate delBack;

    // music
    public UnityEngine.AudioClip resultAudio;
    public UnityEngine.AudioClip winAudio;
    public UnityEngine.AudioClip loseAudio;
    public UnityEngine.AudioClip starAudio;

    void Awake()
    {
        this.gameObject.name = "UI Root (2D)";
        resultView = this.GetComponent<NewResultView>();
        // Each view button goes to a handler in this class; the view only stores the delegates.
        resultView.delBackToCarView = new UIEventListener.VoidDelegate(BackToCarView);
        resultView.delRetry = new UIEventListener.VoidDelegate(Retry);
        resultView.delContinue = new UIEventListener.VoidDelegate(Continue);
        resultView.delReturnToLevel = new UIEventListener.VoidDelegate(ReturnToLevel);
        resultView.delViewOnline = new UIEventListener.VoidDelegate(ShowOnlineView);
        resultView.delVideo = new UIEventListener.VoidDelegate(ShowVideoAds);
    }

    void Start()
    {
        PushView(this);
    }

    public override void Update()
    {
        base.Update();
    }

    void BackToCarView(GameObject button)
    {
        // Marks the result screen as CarController's entry point before common scene 1 loads.
        CarController.entry = (int)CarController.EntryEnum.result;
        SceneConstant.ShowCommonScene(1);

    }


    void Continue (GameObject button)
    {
        // Exam levels continue to common scene 2; every other chapter goes back to scene 0, just
        // as ReturnToLevel does.
        if (LevelInfoManager.GetSelectedLevelInfo().ChapterId == ChapterInfoData.CHAPTER_EXAM)
        {
            SceneConstant.ShowCommonScene(2);
        }
        else
        {
            ReturnToLevel(null);
        }
    }

    void ReturnToLevel(GameObject button)
    {
        SceneConstant.ShowCommonScene(0);
    }

    void RetrySuccess(string msg)
    {
        // Removes and destroys the result UI before the race restarts. This method is both the
        // purchase-success callback and a direct call with a null message.
        Remove();
        Destroy(this.gameObject);

        if (LevelInfoManager.GetSelectedLevelInfo().ChapterId == 9)
        {
            LevelInfoManager.BuyExam(LevelInfoManager.GetSelectedLevelInfo().Id);
        }
        RaceManager.instance.raceUI.RestartRace();
    }

    void Retry(GameObject button)
    {
        if (LevelInfoManager.GetSelectedLevelInfo().ChapterId == 9)
        {
            // Retrying a chapter 9 level first buys its ticket; RetrySuccess runs only as the
            // success callback of that purchase.
            BuyInfoModel.Buy(
                LevelInfoManager.GetSelectedLevelInfo().TicketInfo.BuyInfo, this,
                new Constant.VoidStringDelegate(RetrySuccess), null);
        }
        else
        {

            RetrySuccess(null);
        }
    }

    void NextLevel(GameObject btn)
    {
        // If the next Id is the first exam level, go back to scene 0 and don't start it. For
        // example, if the exam begins at Id 31 and the current level is 30, the method returns
        // here.
        if (LevelInfoManager.GetSelectedLevelInfo().Id + 1 == LevelInfoManager.GetExamChapter().LevelInfos[0].Id)
        {
            SceneConstant.ShowCommonScene(0);
            return;
        }
        LevelInfoManager.SetSelectedLevelInfo(LevelInfoManager.GetSelectedLevelInfo().Id + 1); 

        LevelInfo levelInfo = LevelInfoManager.GetSelectedLevelInfo();
        VehicleInfo heroinfo = new VehicleInfo(true, GameSettings.HeroName, GameSettings.HeroHead, CarInfoManager.GetCurrentCarInfo());

        AIInfo[] aiInfos = AIInfoManager.GetAIInfosByLevelId(levelInfo.Id);

        // The racer count is the AI count plus one for the hero.
        RaceGhostManager.StartNornalLevel(
            RaceConfig.GetLevelConfig(levelInfo, heroinfo), heroinfo, aiInfos.Length + 1, true);
    }
    
    private void Init(RaceRegister[] registers)
    {
        this.registers = registers;
        // The loop doesn't break, so if several registers are flagged as hero, the last one is
        // kept.
        for (int i = 0; i < this.registers.Length; i++)
        {
            RaceRegister tmp = registers[i];
            if (tmp.vehicle.isHero)
            {
                hero = tmp;
                carInfo = tmp.vehicle.carInfo;
            }
        }
        AnalyzeResult();
    }

   

    protected void PlayStarSound()
    {
        NGUITools.PlaySound(starAudio, NGUITools.soundVolume);
    }

    private void UpdateResultUMeng()
    {
        LevelInfo levelInfo = LevelInfoManager.GetSelectedLevelInfo();
        if (levelInfo.ChapterId == ChapterInfoData.CHAPTER_EXAM || levelInfo.ChapterId == 0)
        {
            // The key includes the level GID, so the FPSR event is sent once per level on each
            // device, while the FPSC event below is sent only once ever.
            string key = "FPSR" + levelInfo.GID;
            if (PlayerPrefs.GetInt(key, 0) == 0)
            {
                PlayerPrefs.SetInt(key, 1);
                UMengConstant.OnEvent("FPSR", string.Format("{0}_FPS_{1}_{2}", levelInfo.GID,
                    UMengConstant.FormatFPS(FPSCounter2.minimumFPS, FPSCounter2.averageFPS), QualityManager.GetQualityLevel()));
            }
        }

        if (PlayerPrefs.GetInt("FPSC", 0) == 0)
        {
            PlayerPrefs.SetInt("FPSC", 1);
            UMengConstant.OnEvent("FPSC", string.Format("FPS_{0}_{1}_{2}", 
                UMengConstant.FormatFPS(QualityManager.minimumFPS, QualityManager.averageFPS),
                UMengConstant.FormatFPS(FPSCounter2.minimumFPS, FPSCounter2.averageFPS),
                QualityManager.GetQualityLevel()));
        }
    }

    private void AnalyzeResult()
    {
        // update FPS to UMeng
        UpdateResultUMeng();

        // results
        LevelInfo levelInfo = LevelInfoManager.GetSelectedLevelInfo();
        // Counts above 10 are reported as "10". Smaller counts are padded to two digits, so 7
        // becomes "07".
        if (hero.TotalN2OFireCount > 10)
        {
            UMengConstant.OnEvent("Tool", string.Format("{0}_N2_{1}", levelInfo.GID, "10"));
        }
        else
        {
            UMengConstant.OnEvent("Tool", string.Format("{0}_N2_{1}", levelInfo.GID, string.Format("{0:D2}", hero.TotalN2OFireCount)));
        }
        if (hero.TotalCrashRoadCount > 10)
        {
            UMengConstant.OnEvent("Crash", string.Format("{0}_Crash_{1}", levelInfo.GID, "10"));
        }
        else
        {
            UMengConstant.OnEvent("Crash", string.Format("{0}_Crash_{1}", levelInfo.GID, string.Format("{0:D2}", hero.TotalCrashRoadCount)));
        }

        // A ControlWay or DriveView other than 0 or 1 sends no Drive event.
        if (GameSettings.ControlWay == 0)
        {
            UMengConstant.OnEvent("Drive", string.Format("{0}_GS", levelInfo.GID));
        }
        else if (GameSettings.ControlWay == 1)
        {
            UMengConstant.OnEvent("Drive", string.Format("{0}_TS", levelInfo.GID));
        }

        if (GameSettings.DriveView == 0)
        {
            UMengConstant.OnEvent("Drive", string.Format("{0}_Near", levelInfo.GID));
        }
        else if (GameSettings.DriveView == 1)
        {
            UMengConstant.OnEvent("Drive", string.Format("{0}_Far", levelInfo.GID));
        }
        
    
        // Normal scoring path; the award-rank path is the else branch further down.
        if (!SceneConstant.isAwardRank)
        {


            GameSettings.MaxRaceLevelPassed = levelInfo.GID;
            LevelInfoManager.UseExam(levelInfo.Id);
            NGUITools.PlaySound(resultAudio, NGUITools.soundVolume);
            isWinner = false;
            bool isUnlock = false;
            int starCount = 0;

            switch (levelInfo.RaceType.Id)
            {
                // standing is zero-based. The top three places win and earn 3, 2 or 1 stars
                // (standing 0 gives 3 - 0 = 3).
                case ModeInfoData.MODE_POSITION:
                    {
                        if (hero.standing < 3)
                        {
                            isWinner = true;
                            if (levelInfo.ChapterId != ChapterInfoData.CHAPTER_EXAM)
                            {
                                starCount = 3 - hero.standing;
                                // A level with UnlockStars of 0 reports an unlock on any win
                                // outside the exam chapter.
                                if (levelInfo.UnlockStars == 0)
                                {
                                    isUnlock = true;
                                }
                            }
                        }
                        break;
                    }
                case ModeInfoData.MODE_DUEL:
                    {
                        // A duel is won only if the hero finished (finishedStatus 0) and placed
                        // first or second, which gives 3 or 2 stars.
                        if (hero.finishedStatus == 0 && hero.standing < 2)
                        {
                            isWinner = true;
                            if (levelInfo.ChapterId != ChapterInfoData.CHAPTER_EXAM)
                            {
                                starCount = 3 - hero.standing;
                                if (levelInfo.UnlockStars == 0)
                                {
                                    isUnlock = true;
                                }
                            }
                        }
                        break;
                    }
                case ModeInfoData.MODE_TIME_LIMIT:
                    {
                        if (hero.finishedStatus == 0)
                        {
                            isWinner = true;
                            if (levelInfo.ChapterId != ChapterInfoData.CHAPTER_EXAM)
                            {
                                // TimeLimitPassStandard must hold at least two thresholds. A time
                                // below the first gives 3 stars, below the second 2, and otherwise
                                // 1.
                                if (hero.totalTime < levelInfo.TimeLimitPassStandard[0])
                                {
                                    starCount = 3;
                                }
                                else if (hero.totalTime < levelInfo.TimeLimitPassStandard[1])
                                {
                                    starCount = 2;
                                }
                                else
                                {
                                    starCount = 1;
                                }
                                if (levelInfo.UnlockStars == 0)
                                {
                                    isUnlock = true;
                                }
                            }
                        }
                        break;
                    }
                default:
                    {
                        break;
                    }
            }


            if (levelInfo.ChapterId == ChapterInfoData.CHAPTER_EXAM)
            {
                // In the exam chapter only first place counts as a win, whatever the mode decided
                // above.
                if (hero.standing != 0)
                {
                    isWinner = false;
                }
            }
            else
            {

                Debug.Log(" ==================== currentLevel:" + levelInfo.Id);
                // Offers the rate dialog on level Ids ending in 6 (6, 16, 26…) until the player
                // has rated.
                if (levelInfo.Id % 10 == 6 && GameSettings.IsRated != 1)
                {
                    ComponentConstant.CreateRateDialog(null, resultView.parentPan, this, null, new UIEventListener.VoidDelegate(RateGame), null);
                }
            }

            float recordTime = levelInfo.RecordTime;
            if (isWinner)
            {
                // A record time of 0 or less means no record yet, so the first win always saves
                // one.
                if (recordTime <= 0 || hero.totalTime < recordTime)
                {
                    levelInfo.SaveRecord(hero);
                }
            }
            // Adds one to turn the zero-based standing into a 1-based place.
            resultView.UpdateResult(isWinner, hero.standing + 1, hero, registers, isUnlock, starCount);

            // winner 
            if (isWinner)
            {
                if (levelInfo.ChapterId == ChapterInfoData.CHAPTER_EXAM)
                {
                    // Stores the level Id in ViewOnline so ShowOnlineView can open the other tab
                    // on this level later.
                    ViewOnline.CurrentExam = levelInfo.Id;
                }
                else
                {
                    ViewOnline.CurrentLevel = levelInfo.Id;
                }
                NGUITools.PlaySound(winAudio, NGUITools.soundVolume);
                OnlineController.Instance.UpdateAll();
            }
            else
            {
                NGUITools.PlaySound(loseAudio, NGUITools.soundVolume);
            }
        }
        else
        {
            // Award-rank path: winning means setting or beating the level's record time. No stars,
            // unlock or record save happen here.
            isWinner = false;
            float recordTime = levelInfo.RecordTime;
            if (recordTime <= 0 || hero.totalTime < recordTime)
            {
                isWinner = true;
            }
            if (isWinner)
            {
                NGUITools.PlaySound(winAudio, NGUITools.soundVolume);
            }
            else
            {
                NGUITools.PlaySound(loseAudio, NGUITools.soundVolume);
            }
            resultView.UpdateResult(isWinner, hero.standing + 1, hero, registers, false, 0);
        }


        if (isWinner)
        {
            // The interstitial is tagged with the outcome string, either "success" or "fail".
            PlatformUtil.QX_ShowInterstitial("success");
        }
        else
        {
            PlatformUtil.QX_ShowInterstitial("fail");
        }
    }

    private void RateGame(GameObject go)
    {
        Application.OpenURL(UDK.GetGameUrl());
        // Setting IsRated to 1 stops the rate dialog from being offered again on later levels.
        GameSettings.IsRated = 1;

        ToastWidget.Toast(resultView.parentPan, "add 10000 coins and 10 nitros");
        GameSettings.AddCountCoin(10000);
        GameSettings.AddCountN2O(10);
    }

    void ShowOnlineView(GameObject go)
    {
        LevelInfo levelInfo = LevelInfoManager.GetSelectedLevelInfo();
        if (levelInfo.ChapterId == ChapterInfoData.CHAPTER_EXAM)
        {
            // The current level Id goes into the exam or level slot depending on the chapter; the
            // other slot takes the Id ViewOnline stored during an earlier win.
            ViewOnline.Show(null, resultView.parentPan, ViewOnline.TabEnum.Exam,
            ViewOnline.CurrentLevel, LevelInfoManager.GetSelectedLevelInfo().Id);
        }
        else
        {

            ViewOnline.Show(null, resultView.parentPan, ViewOnline.TabEnum.Level,
                LevelInfoManager.GetSelectedLevelInfo().Id, ViewOnline.CurrentExam);
        }
    }

    public override void Back(GameObject button)
    {
        if (delBack != null)
        {
            delBack(button);
        }
    }

    public static AbstractController Create(RaceRegister[] registers)
    {
        GameObject pre = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefab/View/NewViewResult"));
        // Init runs here, so AnalyzeResult has finished before Create returns the controller.
        pre.GetComponent<NewResultController>().Init(registers);
        return pre.GetComponent<NewResultController>();
    }

    public void ShowVideoAds(GameObject button)
    {
        
        // If no video is available, the button does nothing.
        if (PlatformUtil.QX_HasVideo())
        {
            PlatformUtil.QX_ShowVideo(this);
        }
    }

    public void OnAdClosed(string page)
    {
    }
    public void OnAdRewarded(string page)
    {
        // Winners get 200 coins and losers 3 nitros; afterwards the video button is hidden so the
        // reward can't be claimed again from this screen.
        if (isWinner)
        {
            ToastWidget.Toast(resultView.parentPan, "get 200 coins ");
            GameSettings.AddCountCoin(200);
        }
        else
        {
            ToastWidget.Toast(resultView.parentPan, "get 3 N2Os ");
            GameSettings.AddCountN2O(3);
        }

        resultView.ShowVideoButton(false,string.Empty,string.Empty);

    }
   
    
}
