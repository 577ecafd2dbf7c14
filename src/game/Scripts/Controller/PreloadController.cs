/*
 * Starts loading the main scene in the background, loads the saved game data and, at most once per
 * calendar day, asks the server whether SMS payment is supported. The loadScene coroutine and
 * Update both push the load percentage to the view. LoadData sends the support query, and
 * OnSMSSupportCallback stores the check date and flips Payment.SMSPayDisabled when the server's
 * answer differs from the current setting.
 */
using UnityEngine;
using System.Collections;

public class PreloadController : AbstractController
{
	private PreloadView preloadView;
	
	private string scene2Load = null;
	
	private void Awake()
	{
		preloadView = GetComponent<PreloadView>();
	}
	
	private void Start()
	{
		if(string.IsNullOrEmpty(GameSettings.FirstLaunchTime)) {
			// The value is written only on the first launch, when nothing is stored yet. It is the
			// current local time as total seconds from DateTime ticks, kept as a string.
			GameSettings.FirstLaunchTime = new System.TimeSpan(System.DateTime.Now.Ticks).TotalSeconds.ToString();
		}
		AudioUtil.PlaySoundEffect(preloadView.soundLoading);
		scene2Load = "MainScene";
		StartCoroutine(loadScene());
		LoadData();
	}
	
	private AsyncOperation async = null;
	private int progress = 0;
	
	private IEnumerator loadScene() {
		yield return new WaitForEndOfFrame();
		
		// When Start runs LoadData, async is still null: the coroutine yields at WaitForEndOfFrame
		// before it reaches this assignment.
		async = Application.LoadLevelAsync(scene2Load);
		async.allowSceneActivation=true;
		// The loop ends at 0.9, and Update keeps refreshing the bar after that. For example,
		// progress 0.45 shows as 45.
		while(async.progress < 0.9f)
		{
			preloadView.RefreshProgress((int)(async.progress*100));
			yield return new WaitForEndOfFrame();
		}
		yield return new WaitForEndOfFrame();
	}
	
	public override void Update() { 
		GameSettings.CheckGravitySensor();
		
		if (async != null)
			progress = (int)(async.progress * 100);
		
		preloadView.RefreshProgress(progress); 
	}
	
	public override void Back(GameObject button) { }
	
	private bool isLoaded = false;

	protected void LoadData() 
	{ 
		// The flag makes the body run at most once per instance.
		if(isLoaded) return;
		isLoaded = true;
		GameSettings.LoadData();
		
		if(async != null)
			async.allowSceneActivation=true;
		CheckSMSPayDisabled();

	}
	
	private const string KEY_SCHECK_SMSSUPPORT_DATE = "CHECK_SMSSUPPORT_DATE";
	
	public static string LastCheckSmsSupportDay {
		get {
			return PlayerPrefs.GetString(KEY_SCHECK_SMSSUPPORT_DATE, string.Empty);
		}
		set {
			PlayerPrefs.SetString(KEY_SCHECK_SMSSUPPORT_DATE, value);
		}
	}
	
	private void CheckSMSPayDisabled()
	{
		string currentDate = System.DateTime.Now.ToShortDateString();
		Debug.Log("CheckSMSPayDisabled ==" + currentDate + " = " + LastCheckSmsSupportDay);
		// Both dates are short-date strings in the current culture, so the server is queried only
		// on the first load of a new day.
		if(currentDate == LastCheckSmsSupportDay) {
			Debug.Log("CheckSMSPayDisabled ==" + currentDate);
			return;
		}
		RequestSmsSupport request = new RequestSmsSupport();
		request.activePluginId = ShopInfoManager.savedPayWay;
		request.pluginId = PlatformUtil.Instance.Pay_GetPluginID();
		request.imsi = PlatformUtil.Instance.Sys_GetIMSI();
		request.protocolVer = 1;

		OnlineController.Instance.QuerySmsSupport(request, OnSMSSupportCallback);
	}
	
	public void OnSMSSupportCallback(object req, object res, int error)
	{
		// When there is no response, the date is not saved, so the next load asks again.
		if(null == res) {
			Debug.Log ("OnUpdateAllCallback error!");
			return;
		}
		
		ResponseSmsSupport entity = res as ResponseSmsSupport;
		RequestSmsSupport request = req as RequestSmsSupport;
		if(entity != null) {
			LastCheckSmsSupportDay = System.DateTime.Now.ToShortDateString();
			// old is true when SMSPayDisabled is 0, meaning SMS payment is treated as supported.
			bool old = Payment.SMSPayDisabled == 0;
			bool newSupport = entity.support;
			if(old != newSupport) {
				// This swaps between 0 and 1: for example, 0 becomes 1 when the server reports no
				// support.
				Payment.SMSPayDisabled = 1 - Payment.SMSPayDisabled;
				ShopInfoManager.OnSMSPayDisabledChanged();
			}
		}
	}
}
