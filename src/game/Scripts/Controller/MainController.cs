/*
 * Drives the main menu screen. On Awake it either quits, when Constant.IsDeadTime reports true, or
 * binds the menu buttons on MainView to handlers, and Start registers the controller and runs the
 * sign-in check. Most handlers either push another controller with BackToMainView as its return
 * callback or switch to a common scene by index. The static flags isFirstIn and isShowed outlive
 * reloads of this scene, so the first-launch work runs once per process and the sign-in popup runs
 * once until BackToMainView clears it. The gift and remove-ads buttons are refreshed by
 * UpdateUIButtons every second and after each purchase or reward.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainController : AbstractController, MadEventHandler
{
	private string sceneNameCurrent;
	
	/// <summary>
	/// Set once in Awake; when true no button is bound, and Back goes to CancelDeadline, which
	/// quits.
	/// </summary>
	private bool isDead = false;
	
	[HideInInspector]
	public MainView mainView;

	/// <summary>
	/// Hold the currently open gift dialogs so the Hide handlers can remove them; null while none
	/// is open.
	/// </summary>
	private BigGiftDialogController bigGiftController;
	private GiftDialogController giftController;

	private void Awake()
	{
		mainView = GetComponent<MainView>();
		
		sceneNameCurrent = Application.loadedLevelName;
		
		isDead = Constant.IsDeadTime();
		
		if(!isDead) {
			mainView.delAbout = ShowAbout;
			mainView.delHelp = ShowHelp;
			mainView.delSetting = ShowSetting;
			mainView.delOffline = ShowOfflineMode;
			mainView.delQuit = Back;
			mainView.delShowGarage = ShowGarage;
			mainView.delService = ShowService; 
			mainView.delExam = ShowExamMode;
			// The more-games button only gets a handler when the platform asks for it.
			if(PlatformUtil.NeedShowMoreGames()) {
				mainView.delMoreGame = ShowMoreGames;
			}
			mainView.btnArchive.SetDelegate(ShowArchive);
			mainView.btnUserInfo.SetDelegate(ShowAvatar);
			mainView.drawerAvatar.btnClose.SetDelegate(HideAvatar);
			mainView.drawerAvatar.delupdate = UpdateUserInfo;
			mainView.delAwardRank = ShowAwardRank;
			mainView.delOnline = ShowOnline;
			mainView.delRate = RateGame;

			// Sets the gift and remove-ads buttons right away; Start repeats this every second
			// afterwards.
			UpdateUIButtons();
		}else{
			Application.Quit();
		}

		// isFirstIn is only cleared in CheckSignin, which runs from Start after this Awake. On the
		// first load the current car is spawned far off-screen at x = -1000000 and the welcome
		// call runs; later loads of the scene skip both.
		if(isFirstIn) {
			CarFacotry.CreateViewCar(CarInfoManager.GetCurrentCarInfo().Alias, new Vector3(-1000000, 0, 0), Quaternion.identity);
			PlatformUtil.QX_ShowWelcome();
		}
	}
	
	
	/// <summary>
	/// Static so the sign-in popup is not shown again when the scene reloads; BackToMainView clears
	/// it.
	/// </summary>
	private static bool isShowed = false;
	void Start(){
		PushView(this);
		
		UMengConstant.CheckFirstMainView();
		UMengConstant.CheckFirstVisitMainView();
		
		CheckSignin();
		
		OnlineController.Instance.UpdateAll();
		// The first refresh comes after 1 second and then repeats every second, so button state
		// follows purchases and rewards.
		InvokeRepeating("UpdateUIButtons", 1, 1);
	}

	/// <summary>
	/// Re-runs the sign-in check on each focus change, so a return to the app on a later day can
	/// still show the popup.
	/// </summary>
	void OnApplicationFocus( bool isFocus )
	{
		CheckSignin();
	}
	private static bool isFirstIn = true;

	void CheckSignin()
	{
		// Any positive first-game value is replaced with -1 once the main menu is reached.
		if(GameSettings.IsFirstGame > 0) {
			GameSettings.IsFirstGame = -1;
		}

		if(isFirstIn)	{
			isFirstIn = false;
			Init();
		}

		Debug.Log ("get SignInDataTime");
		// This is today's midnight minus the stored time. A stored time two days ago at 00:00
		// gives Days = 2, but yesterday at 10:00 gives 14 hours, which is 0 days. Parse throws
		// FormatException if the stored string is not a date.
		System.TimeSpan newInterval = System.DateTime.Now.Date - System.DateTime.Parse (GameSettings.SignInDataTime);
		// The popup also needs LoginDayCount above 0, and no popup may have been shown since the
		// last BackToMainView.
		if (newInterval.Days > 0 && !isShowed && GameSettings.LoginDayCount > 0) {
			SignInController.ShowSignIn(this, BackToMainView);
			isShowed = true;
		} 
	}
	
	public override void Back(GameObject button)
	{
		if(!isDead) {
			// When the drawer's anchor sits at the panel's in-offset, Back closes the drawer; at
			// any other offset Back exits the game.
			if(mainView.panelAvatar.positionOffSetIn != mainView.drawerAvatar.gameObject.GetComponent<UIAnchor>().pixelOffset) {
				this.ExitGame();
			}else{
				this.HideAvatar(null);
			}
		}else{
			CancelDeadline(button);
		}
	}
	
	private void Init()
	{
		AudioUtil.PlayBackgroundMusic();   
	}
	
	public override void Update()
	{
		base.Update();
		if(!GameSettings.GravitySensorEnable) {
			// The flag stays false while acceleration reads exactly zero. The first non-zero
			// reading enables it, and nothing here turns it off again.
			if(new Vector3(0, 0, 0).Equals(Input.acceleration)) {
				
			}else{
				GameSettings.GravitySensorEnable = true;
			}
		}
	}

	private void ExitGame()
	{
		UDK.exit();
	}
	
	private void ConfirmExit(GameObject button)
	{
		Application.Quit();
	}
	
	public void ConfirmDeadline(GameObject button)
	{
		ShowAbout(button);
	}
	
	public void CancelDeadline(GameObject button)
	{
		Application.Quit();
	}
	
	public void UpdateUserInfo(GameObject obj)
	{
		mainView.btnUserInfo.SetFGImg("Avatar_" + GameSettings.AvatarIndex);
		mainView.btnUserInfo.SetLabel(GameSettings.HeroName);
	}
	
	private void ShowAvatar(GameObject btn)
	{
		UMengConstant.CheckFirstPersonalView();
		// Opening the avatar drawer closes the archive dialog, and ShowArchive does the reverse.
		HideArchive(null);
		mainView.panelAvatar.In();
		// The same button now closes the drawer, and HideAvatar swaps it back to opening it.
		mainView.btnUserInfo.SetDelegate(HideAvatar);
	}
	
	private void HideAvatar(GameObject btn)
	{
		mainView.panelAvatar.Out();
		mainView.btnUserInfo.SetDelegate(ShowAvatar);
	}
	
	private void ShowArchive(GameObject btn)
	{
		HideAvatar(null);
		UMengConstant.CheckFirstRankView();
		ComponentConstant.CreateArchiveDialog(mainView.panelMain, this, HideArchive);
	}
	
	
	private void HideArchive(GameObject btn)
	{
		ComponentConstant.RemoveDialogArchive();
	}
	
	private void ShowAbout(GameObject button)
	{
		AbstractController nextView = NewAboutController.Create(BackToMainView);
		PushView(nextView);
	}
	
	private void ShowService(GameObject button)
	{
		AbstractController nextView = NewHelpController.Create(BackToMainView);
		PushView(nextView);
	}
	
	private void ShowHelp(GameObject button)
	{
		UMengConstant.CheckFirstHelpView();
		AbstractController nextView = HelpController.Create(BackToMainView);
		PushView(nextView);
	}
	
	private void ShowSetting(GameObject button)
	{
		AbstractController nextView = NewSettingController.Create(BackToMainView);
		// Enables the AudioListener on the camera found under the new settings view before it is
		// pushed.
		nextView.gameObject.GetComponentInChildren<Camera>().GetComponent<AudioListener>().enabled = true;
		PushView(nextView);
	}
	
	private void ShowOfflineMode(GameObject button)
	{
		AudioUtil.PlaySoundEffect(mainView.soundContinue);
		
		UMengConstant.CheckFirstLevelView();
		UMengConstant.CheckFirstClickLevel();
		
		// This handler uses scene index 0; garage, exam and award rank use 1, 2 and 3.
		SceneConstant.ShowCommonScene(0);
	}
	
	private void ShowExamMode(GameObject button)
	{
		UMengConstant.CheckFirstExamView();
		AudioUtil.PlaySoundEffect(mainView.soundContinue);
		
		SceneConstant.ShowCommonScene(2);
	}
	
	private void ShowGarage(GameObject button)
	{
		UMengConstant.CheckFirstGarageView();
		
		// These static values are set before the scene switch so they stay in place after it.
		CarController.entry = (int)CarController.EntryEnum.main;
		CarView.entry = (int)CarView.EntryEnum.garage;
		UMengConstant.CheckFirstClickCar();
		
		SceneConstant.isAwardRank = false;
		SceneConstant.ShowCommonScene(1);
	}
	
	private void ShowMoreGames(GameObject go){
		PlatformUtil.ShowMoreGames();
	}
	
	private void ShowAwardRank(GameObject button)
	{
		AudioUtil.PlaySoundEffect(mainView.soundContinue);
		
		SceneConstant.ShowCommonScene(3);
	}

	private void ShowBigGift(GameObject go)
	{
		// Id 75 is the same shop entry that UpdateUIButtons checks for btnSuperGift. The
		// got-handler refreshes the buttons, so that button is hidden once the gift is got.
		this.bigGiftController = ComponentConstant.CreateBigGiftDialog(75, null, this, HideBigGift);
		this.bigGiftController.SetOnGiftGotHandler(OnBigGiftGot);
	}
	
	private void OnBigGiftGot(GameObject go)
	{
		this.UpdateUIButtons();
	}
	
	private void HideBigGift(GameObject go)
	{
		// The null check makes a second hide, or a hide with no dialog open, do nothing.
		if(this.bigGiftController != null)
		{
			this.bigGiftController.Remove();
			this.bigGiftController = null;
		}
	}

	private void ShowGiftFirst(GameObject go)
	{
		this.giftController = ComponentConstant.CreateGiftDialog(73, null, this, HideGift);
		this.giftController.SetOnGiftGotHandler(OnGiftGot);
	}
	
	private void OnGiftGot(GameObject go)
	{
		this.UpdateUIButtons();
	}
	
	private void HideGift(GameObject go)
	{
		if(this.giftController != null)
		{
			this.giftController.Remove();
			this.giftController = null;
		}
	}
	/// <summary>
	/// Passed as the return callback to pushed views and to the sign-in popup. Clearing isShowed
	/// lets CheckSignin show the popup again on its next run.
	/// </summary>
	private void BackToMainView(GameObject obj){
		isShowed = false;
	}
	private void RateGame(GameObject go){
		Application.OpenURL(UDK.GetGameUrl());
	}
	private void ShowOnline(GameObject go){
		// The 300 formatted into the prompt matches the coins that OnAdRewarded adds.
		ComponentConstant.CreateDialog(null, this, i18n.GetString(45), string.Format(i18n.GetString(46), 300), OnVideoConfirm, null);
	}
	/// <summary>
	/// Shows a video only if one is available, passing this controller, which implements
	/// MadEventHandler.
	/// </summary>
	private void OnVideoConfirm(GameObject go){
		if (PlatformUtil.QX_HasVideo()) {
			PlatformUtil.QX_ShowVideo(this);
		}
	}
	public void OnAdClosed(string page)
	{
	}
	/// <summary>
	/// Adds 300 coins, then refreshes the buttons, including the video button.
	/// </summary>
	public void OnAdRewarded(string page)
	{
		ToastWidget.Toast("get 300 coins ");
		GameSettings.AddCountCoin(300);
		UpdateUIButtons();
	}

	/// <summary>
	/// When ads are already off the button is deactivated; otherwise it opens the purchase prompt.
	/// </summary>
	void  UpdateRemoveAds()
	{
		if (PlatformUtil.DonotShowAds()) {
			mainView.btnRemoveAds.gameObject.SetActive(false);
		} else {
			mainView.btnRemoveAds.SetDelegate(RemoveAdsRequest);
		}
	}
	private void RemoveAdsRequest(GameObject button)
	{
		ComponentConstant.CreateDialog(null, this, "Remove Ads", " 4.99 $ to Remove Ads AND get 500000 coins", OnRemoveAdsClicked, null);
	}
	
	private void OnRemoveAdsClicked(GameObject go)
	{
		// The purchase uses shop entry 2; on success the buttons refresh and the returned message
		// is toasted.
		ShopInfo selectedInfo = ShopInfoData.datas[2];
		BuyInfoModel.Buy(selectedInfo.BuyInfo, this, RemoveAdsSuccess, null, false);
	}
	private void RemoveAdsSuccess(string msg) {
		this.UpdateUIButtons();
		ToastWidget.Toast(msg);
	}

	private void UpdateUIButtons()
	{
		UpdateRemoveAds();
		mainView.UpdateBtnVideo();
		ShopInfo giftInfo;
		// Each gift button keeps its handler and label while its shop entry is not yet got and is
		// deactivated once it is; nothing here reactivates it.
		giftInfo = ShopInfoData.datas[75];
		if(!giftInfo.IsGot) {
			mainView.btnSuperGift.SetDelegate(ShowBigGift);
			mainView.btnSuperGift.SetLabel(giftInfo.GoodNameId);
		}else{
			mainView.btnSuperGift.gameObject.SetActive(false);
		}

		giftInfo = ShopInfoData.datas[73];
		if(!giftInfo.IsGot) {
			mainView.btnGiftFirst.SetDelegate(ShowGiftFirst);
			mainView.btnGiftFirst.SetLabel(giftInfo.GoodNameId);
		}else{
			mainView.btnGiftFirst.gameObject.SetActive(false);
		}
	}
}
