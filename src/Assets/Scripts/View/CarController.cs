/*
 * Drives the car selection screen. Awake wires the CarView button delegates to the handlers here.
 * Create instantiates the view prefab once and reuses the static instance afterwards, and Init
 * links the shared CommonController before the first UpdateCar. Handlers change the selection
 * through CarInfoManager, start purchases on the current CarInfo with BuyCarSuccess or
 * UpgradeSuccess as the callback, or configure and start a race. The static entry field decides
 * where BackInvoke returns when no previous scene is recorded.
 */
using UnityEngine;

public class CarController : AbstractController
{
    private CarView carView;

    public enum EntryEnum { main, level, exam, result, awardrank };
    /// <summary>
    /// Values follow EntryEnum order, so awardrank, which the comment omits, is 4.
    /// </summary>
    public static int entry;  // 0:main 1:level 2:exam 3:result

    private CommonController commonController;
    private bool bIsStart = false;

    public CarController()
    { }

    /// <summary>
    /// The one reused screen, set by the first Create call and kept afterwards.
    /// </summary>
    private static CarController instance;

    private void Awake()
    {
        carView = GetComponent<CarView>();

        carView.delSelectPrev = SelectPrev;
        carView.delSelectNext = SelectNext;
        carView.delBuyCar = BuyCar;
        carView.delSwitchPaint = ChangePaint;
        carView.delUpgrade = Upgrade;

        carView.delStartGame = StartGame;
        carView.delGotoLevelView = GotoLevelView;
        carView.delBack = Back;

        carView.delFreeCoins = this.OnVideoButtonClicked;
        carView.delFreeN2O = this.OnFreeN2OClicked;

    }

    private void Start()
    {
        PushView(this);

        carView.SetNeededController(this, commonController);

        if (entry == (int)EntryEnum.level || entry == (int)EntryEnum.exam)
        {
            UMengConstant.CheckFirstIntoCar();
        }

        if (commonController != null)
        {
            commonController.EnableView();
        } 
    }

    #region uiEventListener.VoidDelegate

    public void SelectPrev(GameObject button)
    {
        CarInfoManager.ChangeCar(-1);
        carView.UpdateCar();
    }

    public void SelectNext(GameObject button)
    {
        CarInfoManager.ChangeCar(1);
        carView.UpdateCar();
    }

    public void BuyCar(GameObject button)//购买车
    {
        CarInfo carInfo = CarInfoManager.GetCurrentCarInfo();
        carInfo.UnlockCar(this, BuyCarSuccess);
    }

    private void UpgradeMaxSpeed(GameObject obj)//升级最大速度
    {
        CarInfo carInfo = CarInfoManager.GetCurrentCarInfo();
        carInfo.UpgradeCarMaxSpeed(this, BuyCarSuccess);
    }

    private void UpgradeAccele(GameObject obj)//升级加速度
    {
        CarInfo carInfo = CarInfoManager.GetCurrentCarInfo();
        carInfo.UpgradeCarAccele(this, BuyCarSuccess);
    }

    public void Upgrade(GameObject obj)
    {
        CarInfo carInfo = CarInfoManager.GetCurrentCarInfo();
        // Locked cars cannot be upgraded; the toast shows localized string 104 and no purchase
        // starts.
        if (carInfo.IsLocked)
        {
            ToastWidget.Toast(GameObject.FindGameObjectWithTag("PanelRoot"), i18n.GetString(104));
        }
        else
        {
            carInfo.UpgradeCar(this, UpgradeSuccess);
        }
    }

    /// <summary>
    /// Shared success callback for buying a car and for the separate max-speed and acceleration
    /// upgrades. Its GameObject argument comes in as null from CarInfo and is not used.
    /// </summary>
    public void BuyCarSuccess(GameObject obj)
    {
        carView.titleBar.UpdateData();
        carView.upgradeHighLight.SetActive(true);
        carView.UpdateCarInfo();
        commonController.EnableView();
    }

    private void CloseDialog(GameObject obj)
    {
        ComponentConstant.RemoveDialog();//关闭购买界面
    }

    public void ChangePaint(GameObject button)
    {
        if (carView.IsPaintView)
        {
            carView.Hide4Paint();
        }
        else
        {
            carView.Show4Paint();
        }
    }

    public void UpgradeSuccess(GameObject obj)
    {
        AudioUtil.PlaySoundEffect(carView.soundUpgrade);
        carView.titleBar.UpdateData();
        carView.UpdateCarInfo();
        commonController.EnableView();
    }

    public void StartGame(GameObject button)
    {
        if (SceneConstant.isAwardRank)
        {
            CarInfo carInfo = CarInfoManager.GetCurrentCarInfo();
            // A locked paint is replaced by paint 0 before racing, and the view is updated to
            // match.
            if (carInfo.GetCurrentSelectedPaint().IsLocked)
            {
                carInfo.ChangePaint(0);
                carView.UpdateCarPaint(carInfo.PaintArray[0]);
            }

            AudioUtil.PlaySoundEffect(carView.soundContinue);//播放点击继续音效
            UMengConstant.CheckFirstClickLoading();

            // Builds a match level from the award-rank entry's match id, track, direction and lap
            // count, plus the player's stored record for that match.
            LevelInfoMatch level = new LevelInfoMatch(63, 20001, AwardRankManager.CurrentEntity.matchId.Value, ModeInfoData.MODE_POSITION, AwardRankManager.CurrentEntity.GetTrackInfo().Id,
                              AwardRankManager.CurrentEntity.trackDir.Value, AwardRankManager.CurrentEntity.trackLap.Value,
                              (int)EntityAwardRank.GetUserRecode(AwardRankManager.CurrentEntity.matchId.Value));
            RaceGhostManager.currentLevelInfo = level;

            VehicleInfo player = new VehicleInfo(true, GameSettings.HeroName, GameSettings.HeroHead,
                            CarInfoManager.GetCurrentCarInfo());
            // The racer count is the AI list size plus one for the player.
            RaceGhostManager.StartNornalLevel(RaceConfig.GetLevelConfig(level, player, AwardRankManager.CurrentAIInfo, AwardRankManager.CurrentEntity),
                              player, AwardRankManager.CurrentAIInfo.aiList.Count + 1, true);
        }
        else
        {
            // When the current car breaks the level limit, the view switches to an allowed car and
            // this returns without starting the race.
            if (carView.CheckLimit())
            {
                carView.ChangeToLimitCar(null);
                return;
            }
            StartGameInvoke();
        }
    }

    /// <summary>
    /// Normal-level start: the same paint fallback, then the selected level and its AI list
    /// configure the race.
    /// </summary>
    protected void StartGameInvoke()
    {
        CarInfo carInfo = CarInfoManager.GetCurrentCarInfo();
        if (carInfo.GetCurrentSelectedPaint().IsLocked)
        {
            carInfo.ChangePaint(0);
            carView.UpdateCarPaint(carInfo.PaintArray[0]);
        }

        AudioUtil.PlaySoundEffect(carView.soundContinue);//播放点击继续音效
        UMengConstant.CheckFirstClickLoading();

        LevelInfo level = LevelInfoManager.GetSelectedLevelInfo();
        RaceGhostManager.currentLevelInfo = level;
        VehicleInfo player = new VehicleInfo(true, GameSettings.HeroName, GameSettings.HeroHead,
                                             CarInfoManager.GetCurrentCarInfo());
        AIInfo[] infos = AIInfoManager.GetAIInfosByLevelId(level.Id);
        RaceGhostManager.StartNornalLevel(RaceConfig.GetLevelConfig(level, player),
                                      player, infos.Length + 1, true);
    }

    public void Init(CommonController controller)
    {
        commonController = controller;
        if (commonController)
        {
            commonController.ShowOperateView();
        }

        // The preview widget is taken from the shared controller, so Init needs a non-null
        // controller.
        carView.carShowWidget = commonController.carShowWidget;

        // On a failed-result entry, the preview's car object is hidden.
        if (carView.IsResultFailEntry)
        {
            carView.carShowWidget.carView.SetActive(false);
        }

        carView.UpdateCar();
    }

    public override void Back(GameObject button)
    {
        // If either shop panel sits at its shown offset, Back only closes the panels; otherwise
        // the screen slides out and leaves after 0.1 seconds.
        if (carView.titleBar.panelN2OShop.positionOffSetIn == carView.titleBar.panelN2OShop.gameObject.GetComponent<UIAnchor>().pixelOffset
        || carView.titleBar.panelCoinShop.positionOffSetIn == carView.titleBar.panelCoinShop.gameObject.GetComponent<UIAnchor>().pixelOffset)
        {
            carView.titleBar.HideAllPanels();
        }
        else
        {
            carView.MoveOut();
            // The delay gives MoveOut time to play before the scene changes. Invoke looks
            // BackInvoke up by name, so renaming that method breaks this call.
            Invoke("BackInvoke", 0.1f);
        }
    }

    protected void BackInvoke()
    {
        // -1 means no previous scene is recorded; a recorded scene takes precedence over entry.
        if (SceneConstant.SceneLast != -1)
        {
            SceneConstant.ReplaceScene(this, 1, SceneConstant.SceneLast);
        }
        else if (entry == (int)EntryEnum.result)
        {
            if (LevelInfoManager.GetSelectedLevelInfo().ChapterId == ChapterInfoData.CHAPTER_EXAM)
            {
                //现在还没有第10章,所以先设定届时返回到荒漠宝藏活动面板;
                SceneConstant.ReplaceScene(this, 1, 2);
            }
            else
            {
                SceneConstant.ReplaceScene(this, 1, 0);
            }
        }
        else
        {
            // Any other entry reloads the whole MainScene.
            Application.LoadLevel("MainScene");
        }
    }

    private void GotoLevelView(GameObject button)
    {
        SceneConstant.ReplaceScene(this, 1, 0);
    }
    #endregion

    public static void Create(CommonController commonController)
    {
        // The first call loads and instantiates the prefab. Later calls re-run Init on the same
        // instance, resume its view and reactivate it.
        if (instance == null)
        {
            GameObject go = (GameObject)Instantiate(Resources.Load("Prefab/View/ViewCar"));
            instance = go.GetComponent<CarController>();
            instance.Init(commonController);
        }
        else
        {
            instance.Init(commonController);
            instance.carView.Resume();
            instance.gameObject.SetActive(true);
        }
    }

    private void OnVideoButtonClicked(GameObject go)
    {
        // The view's Refresh is handed to the ad handler so the screen updates afterwards;
        // confirming the dialog goes to OnVideoConfirm.
        CommonSceneAdsHandler.instance.delRefresh = carView.Refresh;
        ComponentConstant.CreateDialog(null, this, i18n.GetString(45),
                string.Format(i18n.GetString(46), 300), CommonSceneAdsHandler.instance.OnVideoConfirm, null);

    }


    private void OnFreeN2OClicked(GameObject go) 
    {

        // Same pattern as the video button, with fixed English text and OnFreeN2OConfirm as the
        // confirm handler.
        CommonSceneAdsHandler.instance.delRefresh = carView.Refresh;
        ComponentConstant.CreateDialog(null, this,"Free N2Os",
                "Watch video to get 3 N2Os.", CommonSceneAdsHandler.instance.OnFreeN2OConfirm, null);
    

    }
}
