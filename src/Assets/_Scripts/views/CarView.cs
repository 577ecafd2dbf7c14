/*
 * Drives a Unity/NGUI car-selection screen. It shows the car that CarInfoManager reports as
 * current, with its upgrade bars, paint swatches, lock or buy state and a title bar describing the
 * race limit, and it forwards button presses to delegate fields that other code assigns. Another
 * screen sets the static entry and rmdCarId before this view loads. Awake takes entry into
 * entryCurrent, and Start uses it to pick the title bar mode, apply limits and mark a recommended
 * car or upgrade. UpdateCar is the common refresh that runs after any car or class change, while
 * Resume runs every second to refresh the title bar and video button.
 */
using UnityEngine;

public class CarView : AbstractView
{
	private const int PROGRESS_WIDTH = 138;
	private const int PROGRESS_DURABILITY = 130;
	
	/// <summary>
	/// Joined with the car's class type name to form the class icon sprite name in UpdateCarInfo.
	/// </summary>
	private const string STR_ICON_RANK = "Icon";
	
	#region UI Controls
	
	public LabelButtonWidget btnFreeCoins;
	public LabelButtonWidget btnFreeN2O;
	
	//three parts
	public CarShowWidget carShowWidget;
	public NewTitleBarInfoWidget titleBar;
	/// <summary>
	/// Start makes a tap on this collider call delSwitchPaint.
	/// </summary>
	public GameObject backCollider;//1
	public GameObject panSymbol;//2
	public UISprite imgClass;
	public UILabel labelCarName;
	/// <summary>
	/// Holds the prev/next buttons; Show4Paint slides it off to the right and Hide4Paint brings it
	/// back.
	/// </summary>
	public GameObject panSwitch;//3
	public ImageButtonWidget btnPrev;
	public ImageButtonWidget btnNext;
	//unlock panel
	public GameObject imgLock;//unlock panel 1
	public LabelButtonWidget btnUnlockCarCoin;//unlock panel 2
	public LabelButtonWidget btnUnlockCarRMB;//unlock panel 3
	//upgrade
	public GameObject panMain;//4-0
	/// <summary>
	/// Slides out when the paint panel slides in, and the reverse, under SwitchFunction.
	/// </summary>
	public DrawerAnimationWidget panPerformance;//4
	public UILabel labelMaxspeed;
	/// <summary>
	/// UpdateCarPerformance reads indices 0 to 4, so this array and progressAccele each need at
	/// least five entries.
	/// </summary>
	public LabelButtonWidget[] progressMaxspeed;
	public UILabel labelRealMaxSpeed;
	public UILabel labelRealMaxMaxSpeed;
	public UILabel labelAccele;
	public LabelButtonWidget[] progressAccele;
	public UILabel labelRealAccele;
	public UILabel labelRealMaxAccele;
	public LabelButtonWidget btnFunction;
	//paint
	public SwitcherAnimationWidget switchPaintAndUpgrade;
	public DrawerAnimationWidget panChangePaint;
	public DrawerAnimationWidget panChangePaintController;//5
	/// <summary>
	/// Parent of the ItemPaintWidget swatches, which are destroyed and rebuilt for each car shown.
	/// </summary>
	public GameObject containerItemPaint;
	public LabelButtonWidget btnUnlockAllPaint;
	public UILabel labelUnlock;
	
	//buy or go on
	public GameObject imgBuyCar;
	public LabelButtonWidget btnMain;
	public LabelButtonWidget btnUpgrade;
	/// <summary>
	/// Shown by Start when the entry is resultFailBetterCar and no car is recommended. It is hidden
	/// again on car switching and when the car is fully upgraded.
	/// </summary>
	public GameObject upgradeHighLight;
	
	/// <summary>
	/// Shown instead of the upgrade price once a car has no upgrade cost left.
	/// </summary>
	public GameObject textMax;
	
	public LabelButtonWidget btnSuperGift;
	public AudioClip soundUpgrade;
	public AudioClip soundContinue;
	public AudioClip soundSwitch;
	
	public GameObject circleInside;
	public GameObject circleMiddle;
	public UILabel labelNoAds;
	
	#endregion
	
	//constant
	public enum EntryEnum
	{
		normal = 0,
		garage = 1,
		test = 2,
		resultFailUpgrade = 3,
		resultFailBetterCar = 4
	}
	
	private enum StateEnum
	{
		LockRMB = 0,
		LockCoinRMB = 1,
		Upgrade = 2
	}
	
	//control mode
	private bool isUpgradeMode = true;
	public UISprite spritePaint;
	public UISprite spritePaintDisable;
	
	public UISprite spriteUpgrade;
	public UISprite spriteUpgradeDisable;
	
	/// <summary>
	/// Played forward just before delStartGame runs, so the car animates out first.
	/// </summary>
	public TweenPosition car;
	
	#region UI Listeners
	
	//three parts
	public UIEventListener.VoidDelegate delSelectPrev; 
	public UIEventListener.VoidDelegate delSelectNext;
	
	//unlock panel
	public UIEventListener.VoidDelegate delBuyCar;
	
	//upgrade
	public UIEventListener.VoidDelegate delTestDirve;
	
	//paint
	public UIEventListener.VoidDelegate delChangePaint;
	public UIEventListener.VoidDelegate delUnlockAllPaint;
	
	//buy or go on
	public UIEventListener.VoidDelegate delSwitchPaint;
	public UIEventListener.VoidDelegate delUpgrade;
	public UIEventListener.VoidDelegate delContinue;
	/// <summary>
	/// Invoked by RealStart 0.3 seconds after the car tween starts, not directly by the main
	/// button.
	/// </summary>
	public UIEventListener.VoidDelegate delStartGame;
	/// <summary>
	/// Becomes the main button action for an unlocked car when the screen was opened from the
	/// garage.
	/// </summary>
	public UIEventListener.VoidDelegate delGotoLevelView;
	
	public UIEventListener.VoidDelegate delBack;
	public UIEventListener.VoidDelegate delFreeCoins;
	public UIEventListener.VoidDelegate delFreeN2O;
	
	#endregion
	
	#region Activity Life
	
	/// <summary>
	/// Copying the static entry and then resetting it to normal means the mode applies to one load
	/// only. A later load falls back to normal unless the caller sets entry again. The four button
	/// sprite names come from the localized string table, so the artwork follows the language.
	/// Resume then repeats every second, starting after one second.
	/// </summary>
	private void Awake()
	{
		entryCurrent = CarView.entry;
		CarView.entry = (int)EntryEnum.normal;
		spritePaint.spriteName = i18n.GetString(633);
		spritePaintDisable.spriteName = i18n.GetString(632);
		
		spriteUpgrade.spriteName = i18n.GetString(635);
		spriteUpgradeDisable.spriteName = i18n.GetString(634);
	
		InvokeRepeating("Resume", 1, 1);
	}
	
	/// <summary>
	/// Re-sets the delegate each time the button is shown, so the button follows the current
	/// delFreeCoins.
	/// </summary>
	public void UpdateBtnVideo()
	{
		if (MainView.ShouldShowFreeCoins())
		{
            btnFreeCoins.gameObject.SetActive(true);
            btnFreeCoins.SetDelegate(delFreeCoins);
		}
		else 
		{
            btnFreeCoins.gameObject.SetActive(false);
        }
	}

	/// <summary>
	/// Keeps the free N2O button hidden whenever it is refreshed.
	/// </summary>
	public void UpdateBtnFreeN2O()
	{
        btnFreeN2O.gameObject.SetActive(false);
    }

	/// <summary>
	/// The two rings turn in opposite directions at 40 and 36 degrees per second, scaled by frame
	/// time. In award-rank mode the hasDeductFee flag limits the entry-fee toast to one showing
	/// after Start clears the flag, and the toast is skipped for free matches.
	/// </summary>
	private void Update()
	{
        circleInside.transform.localEulerAngles += new Vector3(0, 0, 40 * Time.deltaTime);
        circleMiddle.transform.localEulerAngles -= new Vector3(0, 0, 36 * Time.deltaTime);
		
		if(SceneConstant.isAwardRank)
		{
            if (!hasDeductFee)
            {
                hasDeductFee = true;
                if (!AwardRankManager.CurrentEntity.isMatchFree())
                {
                    ToastWidget.Toast(string.Format(i18n.GetString(195), AwardRankManager.CurrentEntity.costValue.Value));
                }
            }
		}
	}
    private bool hasDeductFee = false;
	
	/// <summary>
	/// Called by name from InvokeRepeating in Awake, so renaming it stops the periodic refresh
	/// without a compile error.
	/// </summary>
	public void Resume()
	{
		titleBar.UpdateData(null);
		UpdateBtnVideo();
		UpdateBtnFreeN2O();
	}	
	
	/// <summary>
	/// Takes a GameObject so it fits UIEventListener.VoidDelegate and can be bound to a button.
	/// </summary>
	public void Refresh(GameObject go)
	{
		Resume();
	}
	
	/// <summary>
	/// Clears the markers that failure entries set, then calls delSelectPrev with no null check, so
	/// that delegate must be assigned before the button is used.
	/// </summary>
	private void SelectPrev(GameObject btn)
	{
		upgradeHighLight.SetActive(false);
		imgBuyCar.SetActive(false);
		delSelectPrev(null);
	}
	
	/// <summary>
	/// Same as SelectPrev, but for the next car.
	/// </summary>
	private void SelectNext(GameObject btn)
	{
		upgradeHighLight.SetActive(false);
		imgBuyCar.SetActive(false);
		delSelectNext(null);
	}

	private void Start()
	{
		#region set onclick listeners
		
		//three parts
		ParticleConstant.ShowEffectItemLight(textMax.gameObject, textMax.GetComponent<UIWidget>());
		// This and the other delegate fields are read here, so a field reassigned after Start does
		// not reach these buttons.
		UIEventListener.Get(backCollider).onClick = delSwitchPaint;
		
		btnPrev.SetDelegate(new UIEventListener.VoidDelegate(SelectPrev));		
		btnNext.SetDelegate(new UIEventListener.VoidDelegate(SelectNext));
		
		// Scales the tween endpoints by the screen ratios so the button bounce covers the same
		// share of the screen at any resolution. This runs once, in Start.
		TweenPosition prev = btnPrev.GetComponentInChildren<TweenPosition>();
		prev.from = Vector3.Scale(prev.from, new Vector3(Constant.ratioWidth, Constant.ratioHeight, 1));
		prev.to = Vector3.Scale(prev.to, new Vector3(Constant.ratioWidth, Constant.ratioHeight, 1));
		
		TweenPosition next = btnNext.GetComponentInChildren<TweenPosition>();
		next.from = Vector3.Scale(next.from, new Vector3(Constant.ratioWidth, Constant.ratioHeight, 1));
		next.to = Vector3.Scale(next.to, new Vector3(Constant.ratioWidth, Constant.ratioHeight, 1));
		
		//upgrade
		btnUpgrade.SetDelegate(delUpgrade);
		
		btnFunction.SetDelegate(new UIEventListener.VoidDelegate(SwitchFunction));
		
		//paint
		switchPaintAndUpgrade.Init(!isUpgradeMode);
		btnUnlockAllPaint.SetDelegate(delUnlockAllPaint);
		titleBar.btnBack.SetDelegate(delBack);
		
		// Shop entry 52 is the item bought by btnUnlockAllPaint. A coin price is shown directly.
		// Otherwise the label uses the store product's price text when the pay point yields one,
		// and a product code of "0000" skips that lookup. Failing that, Currency/100 is used.
		if(ShopInfoData.datas[52].BuyInfo.TypeCurrency == (int)PharseType.enumPharseType.coin_pharse)
		{
            btnUnlockAllPaint.SetLabel(string.Format(i18n.GetString(484),ShopInfoData.datas[52].BuyInfo.Currency.ToString(), i18n.GetString(9)));
		}
		else
		{
			int lPayPoint = PaymentSettings.GetPayPointFromBuyID(52);
			ProductInfo productInfo = null;
			
			if(lPayPoint != -1 && Payment.CurrentPayWay == 524288)
			{
				string productCode = ((PayAnd_Intouch)Payment.PayPlugin).GetPayCode(lPayPoint);

				if(!productCode.Equals("0000"))
				{
					productInfo = ProductInfoManager.GetInstance().GetProduct(productCode);
				}
			}
			
			if(productInfo == null)
			{
				// For this pay way the division is integer, so Currency 650 shows 6. The other
				// branch divides as float and shows 6.5.
				if(Payment.CurrentPayWay == 524288)
					btnUnlockAllPaint.SetLabel(string.Format(i18n.GetString(484),string.Format(i18n.GetString(496),(ShopInfoData.datas[52].BuyInfo.Currency/100).ToString()),""));
				else
					btnUnlockAllPaint.SetLabel(string.Format(i18n.GetString(484),string.Format(i18n.GetString(496),(ShopInfoData.datas[52].BuyInfo.Currency	/100.0f).ToString()),""));
			}
			else
			{
				btnUnlockAllPaint.SetLabel(string.Format(i18n.GetString(484),string.Format(i18n.GetString(496),productInfo.PriceWord),""));
			}	
		}
		
		// The button is hidden if every paint is already unlocked, but Start still binds
		// UnlockAllPaint to it.
		if(PaintInfoManager.IsAllPaintUnlocked())
		{
            btnUnlockAllPaint.gameObject.SetActive(false);
		}
		
		btnUnlockAllPaint.SetDelegate(new UIEventListener.VoidDelegate(UnlockAllPaint));
		labelUnlock.text = i18n.GetString(7);
		
		//buy or go on
		btnMain.SetDelegate(delStartGame);
		
		
		// In garage mode the title bar shows class buttons C, B, A and S, which map to class
		// indices 0 to 3, and level index 0 is selected.
		if (entryCurrent == (int)EntryEnum.garage)
		{
			titleBar.SetChangeClass(new UIEventListener.VoidDelegate(ChangeCarClassTypeC), new UIEventListener.VoidDelegate(ChangeCarClassTypeB), 
				new UIEventListener.VoidDelegate(ChangeCarClassTypeA), new UIEventListener.VoidDelegate(ChangeCarClassTypeS));
			LevelInfoManager.SetSelectedLevelInfo(0);
		}
		else
		{
			string desc1 = string.Empty;
			string desc2 = string.Empty;
			
			// Award-rank mode describes the rank's limit in the second title line. LIMIT_ONLY_CAR
			// also hides prev/next so the player cannot move off the required car.
			if(SceneConstant.isAwardRank) //for rank
			{
				hasDeductFee = false;
				
				desc1 = AwardRankManager.CurrentEntity.name;
				int limitTypeId = AwardRankManager.CurrentEntity.GetLimitTypeId();
				switch(limitTypeId)
				{
				case LimitInfoData.LIMIT_NONE:
					desc2 = i18n.GetString(381);
                    break;
				case LimitInfoData.LIMIT_SUGGEST_CAR:
					desc2 = string.Format(i18n.GetString(101), CarInfoManager.GetCarInfoById(CarInfoManager.AwardRankFitCarIndex).CarName);
					break;
				case LimitInfoData.LIMIT_CAR:
					desc2 = string.Format(i18n.GetString(103), CarInfoManager.GetCarInfoById(CarInfoManager.AwardRankFitCarIndex).CarName);
					break;
				case LimitInfoData.LIMIT_SUGGEST_CLASS:
					desc2 = string.Format(i18n.GetString(100), ClassInfoData.datas[AwardRankManager.CurrentEntity.GetLimitClassId()].ClassTypeName);
					break;
				case LimitInfoData.LIMIT_MAX_CLASS:
					desc2 = string.Format(i18n.GetString(102), ClassInfoData.datas[AwardRankManager.CurrentEntity.GetLimitClassId()].ClassTypeName);
					break;
				case LimitInfoData.LIMIT_ONLY_CAR:
					desc2 = string.Format(i18n.GetString(106), CarInfoManager.GetCarInfoById(CarInfoManager.AwardRankFitCarIndex).CarName);
					btnNext.gameObject.SetActive(false);
					btnPrev.gameObject.SetActive(false);
					break;
				case LimitInfoData.LIMIT_ONLY_CLASS:
					desc2 = string.Format(i18n.GetString(105), ClassInfoData.datas[AwardRankManager.CurrentEntity.GetLimitClassId()].ClassTypeName);
					break;
				}
				
                titleBar.SetStateDoubleLine(desc1, desc2, null);
				titleBar.btnDoubleLine.SetDelegate(new UIEventListener.VoidDelegate(ChangeToLimitCar));
			}
			else //for level
			{
				{
					// Shows the chapter number from 1 and the level position as Id % 6 + 1. For
					// example, Id 13 gives 2.
					desc1 = string.Format(i18n.GetString(79), (LevelInfoManager.GetSelectedLevelInfo().ChapterId + 1), (LevelInfoManager.GetSelectedLevelInfo().Id % 6) + 1,
						LevelInfoManager.GetSelectedLevelInfo().TrackInfo.TrackName + " " + LevelInfoManager.GetSelectedLevelInfo().RaceType.ModeName);
					
					#region 获取关卡信息
					if(LevelInfoManager.GetSelectedLevelInfo().ChapterId == ChapterInfoData.CHAPTER_EXAM){
						// Exam levels are numbered from the first exam level, so Id 105 with a
						// first exam Id of 100 gives "L-6".
						desc1 = "L-" + (LevelInfoManager.GetSelectedLevelInfo().Id - LevelInfoManager.GetExamChapter().LevelInfos[0].Id +1) + " " + i18n.GetString(383);
					}
					#endregion
					
					// The limit's hint is the default, and the switch below replaces it for limit
					// types that name a car or class.
					desc2 = LevelInfoManager.GetSelectedLevelInfo().LimitType.Hint;
					
					switch(LevelInfoManager.GetSelectedLevelInfo().LimitType.Id)
			        {
				    case LimitInfoData.LIMIT_SUGGEST_CAR:
					    desc2 = string.Format(i18n.GetString(101), CarInfoManager.GetCarInfoById(LevelInfoManager.GetSelectedLevelInfo().LimitId).CarName);
					    break;
				    case LimitInfoData.LIMIT_CAR:
					    desc2 = string.Format(i18n.GetString(103), CarInfoManager.GetCarInfoById(LevelInfoManager.GetSelectedLevelInfo().LimitId).CarName);
					    // A strict car limit switches to the required car here, before UpdateCar
					    // at the end of Start shows it.
					    CarInfoManager.ChangeCarById(LevelInfoManager.GetSelectedLevelInfo().LimitId);
					    break;
				    case LimitInfoData.LIMIT_SUGGEST_CLASS:
					    desc2 = string.Format(i18n.GetString(100), ClassInfoData.datas[LevelInfoManager.GetSelectedLevelInfo().LimitId].ClassTypeName);
					    break;
				    case LimitInfoData.LIMIT_MAX_CLASS:
					    desc2 = string.Format(i18n.GetString(102), ClassInfoData.datas[LevelInfoManager.GetSelectedLevelInfo().LimitId].ClassTypeName);
					    // When the current car's class id is below the limit, the view switches by
					    // class index 3 - LimitId. A LimitId of 2 selects index 1.
					    if (CarInfoManager.GetCurrentCarInfo().ClassType.Id < LevelInfoManager.GetSelectedLevelInfo().LimitId)
					    {
						    CarInfoManager.ChangeCarByClassId(3 - LevelInfoManager.GetSelectedLevelInfo().LimitId);
					    }
					    break;
				    case LimitInfoData.LIMIT_NONE:
				    default:
					    break;
			        }
					
                    titleBar.SetStateDoubleLine(desc1, desc2, null);
					titleBar.btnDoubleLine.SetDelegate(new UIEventListener.VoidDelegate(ChangeToLimitCar));
				}
			}
		}
		    
		LevelInfo levelInfo = LevelInfoManager.GetSelectedLevelInfo();
		// The normal entry runs a first-visit check. For resultFailBetterCar, an rmdCarId of -1
		// highlights upgrading; any other value switches to that car and shows the buy marker.
		if (entryCurrent == (int)EntryEnum.normal)
		{
			UMengConstant.CheckFirstIntoCar();
		}
		else if (entryCurrent == (int)EntryEnum.resultFailBetterCar)
		{
			if (rmdCarId == -1)
			{
				upgradeHighLight.SetActive(true);
				Debug.Log("resultFailUpgrade");
			}
			else
			{
				imgBuyCar.SetActive(true);
				CarInfoManager.ChangeCarById(rmdCarId);
			}
		}
		

		#endregion

		//Show Car
		UpdateCar();
	}

	/// <summary>
	/// Only LIMIT_CAR and LIMIT_MAX_CLASS can return true. Suggestion limits never block. It reads
	/// the selected level's limit even in award-rank mode.
	/// </summary>
	public bool CheckLimit()
	{
		bool isLimited = false;
		switch (LevelInfoManager.GetSelectedLevelInfo().LimitType.Id)
		{
		case LimitInfoData.LIMIT_CAR:
			if (CarInfoManager.GetCurrentCarInfo().Id != LevelInfoManager.GetSelectedLevelInfo().LimitId)
			{
			    isLimited = true;
			}
			break;
		case LimitInfoData.LIMIT_MAX_CLASS:
			if (CarInfoManager.GetCurrentCarInfo().ClassType.Id < LevelInfoManager.GetSelectedLevelInfo().LimitId)
			{
			    isLimited = true;
			}
			break;
		default:
			break;
		}
		return isLimited;
		
	}
	/// <summary>
	/// Bound to the title bar's second line. It moves to the car or class the limit names and
	/// refreshes. LIMIT_NONE and unknown types do nothing.
	/// </summary>
	public void ChangeToLimitCar(GameObject obj)
	{
		if(SceneConstant.isAwardRank) //for rank
		{
			CarInfoManager.ChangeCarById(CarInfoManager.AwardRankFitCarIndex);
            UpdateCar();
		}
		else
		{
			switch (LevelInfoManager.GetSelectedLevelInfo().LimitType.Id)
			{
			case LimitInfoData.LIMIT_SUGGEST_CAR:
			case LimitInfoData.LIMIT_CAR:
			    CarInfoManager.ChangeCarById(LevelInfoManager.GetSelectedLevelInfo().LimitId);
				UpdateCar();
				break;
			case LimitInfoData.LIMIT_SUGGEST_CLASS:
			case LimitInfoData.LIMIT_MAX_CLASS:
				// Uses the same 3 - LimitId mapping as Start, so LimitId 0 gives index 3, the S
				// button.
				ChangeCarClassType(3 - LevelInfoManager.GetSelectedLevelInfo().LimitId);
				UpdateCar();
				break;
			case LimitInfoData.LIMIT_NONE:
			default:
				break;
			}
		}
	}

	private void ChangeCarClassTypeC(GameObject btn)
	{
		ChangeCarClassType(0);
	}
	private void ChangeCarClassTypeB(GameObject btn)
	{
		ChangeCarClassType(1);
	}
	private void ChangeCarClassTypeA(GameObject btn)
	{
		ChangeCarClassType(2);
	}
	private void ChangeCarClassTypeS(GameObject btn)
	{
		ChangeCarClassType(3);
	}
	/// <summary>
	/// Shared by the four class buttons and ChangeToLimitCar. It always refreshes the view
	/// afterwards.
	/// </summary>
	private void ChangeCarClassType(int type)
	{
		CarInfoManager.ChangeCarByClassId(type);
        UpdateCar();
	}
	
	/// <summary>
	/// isUpgradeMode starts true, so the first press shows the paint panel. The flag flips only
	/// after the panels and switcher have moved, so it always names the mode just left.
	/// </summary>
	private void SwitchFunction(GameObject btn)
	{
		UMengConstant.CheckFirstSwitch();
		NGUITools.PlaySound(soundSwitch);
		if (isUpgradeMode)
		{
			ShowPaintPanel();
			switchPaintAndUpgrade.On();
		}
		else
		{
			HidePaintPanel();
			switchPaintAndUpgrade.Off();
		}
		isUpgradeMode = !isUpgradeMode;
	}
	
	private void ShowPaintPanel()
	{
		panPerformance.Out();
		panChangePaint.In();
		panChangePaintController.In();
	}
	
	/// <summary>
	/// Leaving the paint panel while a locked paint is previewed puts paint 0 back on the car and
	/// re-lays the swatches, so a locked paint does not stay selected.
	/// </summary>
	private void HidePaintPanel()
	{
		panPerformance.In();
		panChangePaint.Out();
		panChangePaintController.Out();
		if (CarInfoManager.GetCurrentCarInfo().GetCurrentSelectedPaint().IsLocked)
		{
			CarInfoManager.GetCurrentCarInfo().ChangePaint(0);
			UpdateCarPaint(CarInfoManager.GetCurrentCarInfo().PaintArray[0]);
			ResetBuyBtn(null);
		}
	}
	
	/// <summary>
	/// Clears all four class markers, then lights the one for the current car's class. A class id
	/// outside the four cases leaves every marker off.
	/// </summary>
	private void ResetState()
	{
		titleBar.btnS.imgFG.gameObject.SetActive(false);
		titleBar.btnA.imgFG.gameObject.SetActive(false);
		titleBar.btnB.imgFG.gameObject.SetActive(false);
		titleBar.btnC.imgFG.gameObject.SetActive(false);
		
		switch (CarInfoManager.GetCurrentCarInfo().ClassType.Id)
		{
		case ClassInfoData.CLASS_C:
			titleBar.btnC.imgFG.gameObject.SetActive(true);
			break;
		case ClassInfoData.CLASS_B:
			titleBar.btnB.imgFG.gameObject.SetActive(true);
			break;
		case ClassInfoData.CLASS_A:
			titleBar.btnA.imgFG.gameObject.SetActive(true);
			break;
		case ClassInfoData.CLASS_S:
			titleBar.btnS.imgFG.gameObject.SetActive(true);
			break;
		}
	}
	
	#endregion

	private void OnApplicationPause(bool isPause)
	{
	}
	
	/// <summary>
	/// The controller reaches each paint swatch through the UpdateCar call at the end of Start, and
	/// reaches purchases, so this must run before Start for those to get a non-null controller.
	/// </summary>
	public void SetNeededController(AbstractController controller, CommonController commonController)
	{
		this.commonController = commonController;
		this.controller = controller;
		titleBar.SetNeededController(controller, commonController);
		commonController.ResetFieldOfView4OperateView();
	}
	
	/// <summary>
	/// Refreshes the buttons, the class marker and all car panels, then hands the car to
	/// carShowWidget for display.
	/// </summary>
	public void UpdateCar()
	{
		UpdateBtnFreeN2O();
		UpdateBtnVideo();
		ResetState();
		CarInfo carInfo = CarInfoManager.GetCurrentCarInfo();
		UpdateCarInfo();
		carShowWidget.ShowCar(carInfo);
        UpdateNoAds();
	}

    public void UpdateNoAds()
    {
        // The label is active only when PlatformUtil.DonotShowAds returns false.
        labelNoAds.cachedGameObject.SetActive(!PlatformUtil.DonotShowAds());
    }
	
	public void UpdateCarInfo()
	{
		CarInfo carInfo = CarInfoManager.GetCurrentCarInfo();
		labelCarName.text = carInfo.CarName;
        imgClass.spriteName = STR_ICON_RANK + carInfo.ClassType.ClassTypeName;
		UpdateCarPerformance(carInfo);
		UpdateCarPaintPaenl(carInfo);
		ShowCarLocked(carInfo);

	}
	
	/// <summary>
	/// An UpgradeCarCurrency above zero means another upgrade is for sale. Zero or less shows
	/// textMax and hides the price.
	/// </summary>
	private void UpdateCarPerformance(CarInfo info)
	{
		if (info.UpgradeCarCurrency > 0)
		{
            btnUpgrade.imgBG.gameObject.SetActive(true);
            btnUpgrade.imgFG.gameObject.SetActive(true);
            btnUpgrade.label.gameObject.SetActive(true);
            textMax.SetActive(false);
            btnUpgrade.SetLabel(info.UpgradeCarCurrency.ToString());
		}
		else
		{
            textMax.SetActive(true);
			upgradeHighLight.SetActive(false);
			btnUpgrade.imgBG.gameObject.SetActive(false);
            btnUpgrade.imgFG.gameObject.SetActive(false);
            btnUpgrade.label.gameObject.SetActive(false);
		}
				
		// For level L, the bar segments below L are filled, segment L shows the gain of the next
		// upgrade, and the ones above are empty. At level 2 with UpgradeInfos[3].MaxSpeed 210 and
		// current 200, segment 2 reads "+10". At level 5 no segment matches, so UpgradeInfos[6] is
		// never read.
		for (int i = 0; i < 5; i++)
		{
			if (i == info.CurrentMaxSpeedLevel)
			{
                progressMaxspeed[i].imgFG.gameObject.SetActive(false);
				progressAccele[i].imgFG.gameObject.SetActive(false);
				
				progressMaxspeed[i].label.gameObject.SetActive(true);
				progressAccele[i].label.gameObject.SetActive(true);
				progressMaxspeed[i].label.text = "+" + (info.UpgradeInfos[i + 1].MaxSpeed - info.CurrentMaxSpeed);
				progressAccele[i].label.text = "+" + (info.UpgradeInfos[i + 1].Accele - info.CurrentAccele);
			}
			if (i < info.CurrentMaxSpeedLevel)
			{
				progressMaxspeed[i].imgFG.gameObject.SetActive(true);
				progressAccele[i].imgFG.gameObject.SetActive(true);
				progressMaxspeed[i].label.gameObject.SetActive(false);
				progressAccele[i].label.gameObject.SetActive(false);
			}
			if (i > info.CurrentMaxSpeedLevel)
			{
				progressMaxspeed[i].imgFG.gameObject.SetActive(false);
				progressAccele[i].imgFG.gameObject.SetActive(false);
				progressMaxspeed[i].label.gameObject.SetActive(false);
				progressAccele[i].label.gameObject.SetActive(false);
			}
		}
		labelMaxspeed.text = i18n.GetString(97);
		labelAccele.text = i18n.GetString(96);
		labelRealMaxSpeed.text = info.CurrentMaxSpeed.ToString();
		labelRealAccele.text = info.CurrentAccele.ToString();
		// The last UpgradeInfos entry gives the fully upgraded values shown as the maximum.
		labelRealMaxMaxSpeed.text = info.UpgradeInfos[info.UpgradeInfos.Length - 1].MaxSpeed.ToString();
		labelRealMaxAccele.text = info.UpgradeInfos[info.UpgradeInfos.Length - 1].Accele.ToString();
	}

	/// <summary>
	/// Success callback from PaintInfoManager.UnlockAll. It hides the button and lets each swatch
	/// redraw its locked state.
	/// </summary>
	public void UnlockAllPaintSuccess(GameObject obj)
	{
        btnUnlockAllPaint.gameObject.SetActive(false);
		ItemPaintWidget[] items = containerItemPaint.GetComponentsInChildren<ItemPaintWidget>();
		for (int i = 0; i < items.Length; i++)
		{
			items[i].UpdateInfo();	
		}
	}	
	
	void UnlockAllPaint(GameObject obj)
	{
		PaintInfoManager.UnlockAll(this.controller,UnlockAllPaintSuccess);
	}
	
	/// <summary>
	/// DestroyImmediate matters here because ResetBuyBtn searches the container in the same frame.
	/// A deferred Destroy would leave the old swatches to be found. A locked selected paint falls
	/// back to paint 0 before the swatches are laid out.
	/// </summary>
	private void UpdateCarPaintPaenl(CarInfo info)
	{
		ItemPaintWidget[] items = containerItemPaint.GetComponentsInChildren<ItemPaintWidget>();
		for (int i = 0; i < items.Length; i++)
		{
			Object.DestroyImmediate(items[i].gameObject);
		}
		for (int i = 0; i < info.PaintArray.Length; i++)
		{
			ItemPaintWidget.Create(containerItemPaint, controller,
			    i, info.PaintArray.Length,
			    new UIEventListener.VoidDelegate(ChangePaint), new UIEventListener.VoidDelegate(ResetBuyBtn));
		}
		
		if (CarInfoManager.GetCurrentCarInfo().GetCurrentSelectedPaint().IsLocked)
		{
			CarInfoManager.GetCurrentCarInfo().ChangePaint(0);
		}
		ResetBuyBtn(null);
	}

	/// <summary>
	/// A non-null btn makes that swatch's child index the selected one; otherwise the car's stored
	/// selection is used. With four swatches and selection 1, swatches 0 and 1 move back, 2 and 3
	/// move forward, and only 1 shows its buy button.
	/// </summary>
	private void ResetBuyBtn(GameObject btn)
	{
		ItemPaintWidget[] items = containerItemPaint.GetComponentsInChildren<ItemPaintWidget>();
		int selectedIndex = CarInfoManager.GetCurrentCarInfo().GetCurrentSelectedPaintIndex();
		for (int i = 0; i < items.Length; i++)
		{
		    items[i].HideBuyBtn();
			if (btn != null && items[i].gameObject == btn)
			{
			    selectedIndex = i;
			}
		}
		for (int i = 0; i < items.Length; i++)
		{
			if (i < selectedIndex)
			{
				items[i].MoveBack();
			}
			if (i == selectedIndex)
			{
				items[i].MoveBack();
				items[i].ShowBuyBtn();
			}
			if (i > selectedIndex)
			{
				items[i].MoveForward();
			}
		}
	}
	
	/// <summary>
	/// Ignores btn and shows the paint the current car reports as selected.
	/// </summary>
	private void ChangePaint(GameObject btn)
	{
		UpdateCarPaint(CarInfoManager.GetCurrentCarInfo().GetCurrentSelectedPaint());
	}
	
	public void UpdateCarPaint(PaintInfo info)
	{
		Debug.Log("Current Paint Id is : " + info.Id);
		carShowWidget.UpdateCarPaint(info);
	}
	
	/// <summary>
	/// A chapter 9 level whose exam ticket is not bought goes through BuyInfoModel.Buy first, with
	/// StartSuccess as the callback. Otherwise it starts at once.
	/// </summary>
	private void StartGame(GameObject btn)
	{
		if(LevelInfoManager.GetSelectedLevelInfo() != null && LevelInfoManager.GetSelectedLevelInfo().ChapterId == 9 &&!LevelInfoManager.IsExamBuyed(LevelInfoManager.GetSelectedLevelInfo().Id))
		{
			BuyInfoModel.Buy(
				LevelInfoManager.GetSelectedLevelInfo().TicketInfo.BuyInfo, controller,
				new Constant.VoidStringDelegate(StartSuccess), null, false);
		}
		else
		{
			StartSuccess(null);
		}
	}
	
	/// <summary>
	/// Gives the car tween 0.3 seconds before RealStart. RealStart is called by name, so renaming
	/// it breaks the start.
	/// </summary>
	private void StartSuccess(string msg)
	{
		car.PlayForward();
		Invoke("RealStart", 0.3f);
	}
	
	protected void RealStart()
	{
		delStartGame(null);
	}
	
	/// <summary>
	/// Locked cars send the main button and both unlock buttons to delBuyCar, and show either the
	/// money or the coin price button by purchase type. Unlocked cars go to the level view from the
	/// garage, or otherwise start the race.
	/// </summary>
	private void ShowCarLocked(CarInfo info)
	{
		if (info.IsLocked)
		{
			btnMain.SetFGImg(i18n.GetString(643));
			btnMain.SetDelegate(delBuyCar);
			
			btnUnlockCarCoin.SetDelegate(delBuyCar);
				
			btnUnlockCarRMB.SetDelegate(delBuyCar);
			
			if(info.BuyShopInfo.PharseType.Id == (int)PharseType.enumPharseType.virtual_rmb_pharse)
			{
				btnUnlockCarRMB.gameObject.SetActive(true);
				btnUnlockCarCoin.gameObject.SetActive(false);
				
				int lPayPoint = PaymentSettings.GetPayPointFromBuyID(info.BuyShopInfo.Id);
				ProductInfo productInfo = null;
				
				if(lPayPoint != -1 && Payment.CurrentPayWay == 524288)
				{
					string productCode = ((PayAnd_Intouch)Payment.PayPlugin).GetPayCode(lPayPoint);

					if(!productCode.Equals("0000"))
					{
						productInfo = ProductInfoManager.GetInstance().GetProduct(productCode);
					}
				}
				
				if(productInfo == null)
				{
					if(Payment.CurrentPayWay != 524288)
					{
						// The price is PharseCurrency / 100 as a float, so 1200 shows 12.
						btnUnlockCarRMB.SetLabel(string.Format(i18n.GetString(496),((float)info.BuyShopInfo.PharseCurrency/100)) + string.Format(i18n.GetString(458),""));
						btnUnlockCarRMB.label.fontSize = 35;
					}
					else
						btnUnlockCarRMB.SetLabel(string.Format(i18n.GetString(496),((float)info.BuyShopInfo.PharseCurrency/100)) + string.Format(i18n.GetString(458),""));
				}
				else
				{
					btnUnlockCarRMB.SetLabel(string.Format(i18n.GetString(496),productInfo.PriceWord) + string.Format(i18n.GetString(458),""));
					btnUnlockCarRMB.label.fontSize = 35;
				}
			}
			else
			{
				btnUnlockCarRMB.gameObject.SetActive(false);
				btnUnlockCarCoin.gameObject.SetActive(true);
				btnUnlockCarCoin.SetLabel(info.BuyShopInfo.PharseCurrency.ToString());
			}
			imgLock.SetActive(true);
		}
		else
		{
			if (entryCurrent == (int)EntryEnum.garage)
			{
				btnMain.SetFGImg(i18n.GetString(644));
				btnMain.SetDelegate(delGotoLevelView);
			}
			else
			{
				btnMain.SetFGImg(i18n.GetString(642));
				btnMain.SetDelegate(StartGame);
			}
			imgLock.SetActive(false);
		}
	}
	
	public bool IsPaintView
	{
		get { return isPaintView; }
		set { isPaintView = value; }
	}
	
	/// <summary>
	/// Pushes the main and switch panels 1000 units off each side and slides the title bar away.
	/// The back button keeps its x position and drops by the title bar's y offset so it stays
	/// visible.
	/// </summary>
	public void Show4Paint()
	{
		commonController.carShowWidget.carShow.ShowMaxView();
		panMain.GetComponent<SwitchWidget>().Pos = new Vector3(-1000, 0, 0);
		panSwitch.GetComponent<SwitchWidget>().Pos = new Vector3(1000, 0, 0);
		titleBar.GetComponent<DrawerAnimationWidget>().Out();
		titleBar.btnBack.GetComponent<SwitchWidget>().Pos = 
			new Vector3(titleBar.btnBack.transform.localPosition.x, titleBar.btnBack.transform.localPosition.y - titleBar.GetComponent<SwitchWidget>().PosOffset.y, titleBar.btnBack.transform.localPosition.z);
		isPaintView = true;
	}
	/// <summary>
	/// Undoes Show4Paint, returning the panels to the origin and the back button to its PosIn
	/// position.
	/// </summary>
	public void Hide4Paint()
	{
		commonController.carShowWidget.carShow.ShowMiddleView();
		panMain.GetComponent<SwitchWidget>().Pos = new Vector3(0, 0, 0);
		panSwitch.GetComponent<SwitchWidget>().Pos = new Vector3(0, 0, 0);
		titleBar.GetComponent<DrawerAnimationWidget>().In();
		titleBar.btnBack.GetComponent<SwitchWidget>().Pos = titleBar.btnBack.GetComponent<SwitchWidget>().PosIn;
		isPaintView = false;
	}
	
	public void DisableView()
	{
		commonController.DisableView();
	}
	public void EnableView()
	{
		commonController.EnableView();
	}
	
	public void MoveIn()
	{
	}
	public void MoveOut()
	{
	}
	
	public GameObject ObjCarUpgrade
	{
		get
		{
			return objCarUpgrade;
		}
		set
		{
			objCarUpgrade = value;
		}
	}
	public GameObject ObjCarEquip
	{
		get
		{
			return objCarEquip;
		}
		set
		{
			objCarEquip = value;
		}
	}	

	#region Data Field
	/// <summary>
	/// 控制器
	/// </summary>
	private AbstractController controller = null;
	private CommonController commonController = null;
	private GameObject objCarUpgrade;
	private GameObject objCarEquip;
	
	private bool isEquipView;
	private bool isPaintView;
	private bool isUpgradeView;
	
	CarInfo limitCarInfo;
	CarInfo giftCarInfo;
	
	int entryCurrent;
	#endregion
	
	
	/// <summary>
	/// Read and reset by Awake, so callers set it just before this view loads.
	/// </summary>
	public static int entry = (int)EntryEnum.normal;
	
	/// <summary>
	/// Tested against entryCurrent, not the static entry, which Awake has already reset.
	/// </summary>
	public bool IsGarageEntry
	{
        get { return entryCurrent == (int)EntryEnum.garage; }
	}
	
	public bool IsResultFailEntry
	{
        get { return entryCurrent == (int)EntryEnum.resultFailBetterCar; }
	}
	
	/// <summary>
	/// Read only for the resultFailBetterCar entry, where -1 means no recommended car. If never
	/// assigned it stays 0, which selects car id 0.
	/// </summary>
	public static int rmdCarId;
}
