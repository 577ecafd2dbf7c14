/*
 * Runs the award-match screen. Create builds or reuses the single instance and calls Init, which
 * asks AwardRankManager for the match list. Each server reply comes back to a callback. The
 * callback folds the transport error and the server status into one code through ErrorOf and shows
 * an error message if that code is not 0. Otherwise it rebuilds the items, starts the match, plays
 * a replay or records the claim. Awake wires the view's delegates inside Instantiate, so they are
 * set before Init sends its first request.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 奖励赛：赛事列表、开始比赛、排名和回放、领奖
/// </summary>
public class AwardRankController : AbstractController
{
	private AwardRankView awardRankView;
	private CommonController commonController;
	private List<ItemAwardRankWidget> items = new List<ItemAwardRankWidget>();
	/// <summary>
	/// The rank row chosen for replay. It is kept here because RequestReplay receives only the
	/// clicked object and has to find the file again.
	/// </summary>
	private EntityAwardRankItem replayItem;

	private static AwardRankController instance;

	private void Awake()
	{
		awardRankView = GetComponent<AwardRankView>();
		awardRankView.delBack = Back;
		awardRankView.delRank = ShowRank;
		awardRankView.delClaimOk = UploadClaim;
		awardRankView.Init();
		awardRankView.tableRank.delClick = DownloadReplay;
	}

	void Start()
	{
		PushView(this);
	}

	public void Init(CommonController controller)
	{
		commonController = controller;
		LoadList(null);
	}

	private void LoadList(GameObject go)
	{
		awardRankView.ShowWaiting(true);
		AwardRankManager.Instance.LoadAwardRankList(OnListCallback);
	}

	// the server's status once the request went through
	private static int ErrorOf(object response, int error)
	{
		// A request that went through still needs the server's status. A successful request whose
		// response has status 5 yields 5. A failed request yields its own error, and the response
		// is not read.
		if (error == (int)OnlineController.Error.SUCCESS)
		{
			return ((ResponseQueryBase)response).status.Value;
		}
		return error;
	}

	private void OnListCallback(object request, object response, int error)
	{
		awardRankView.ShowWaiting(false);
		error = ErrorOf(response, error);
		if (error != 0)
		{
			OnlineController.Instance.ShowErrorMessage(error, gameObject, LoadList, null);
			return;
		}
		// Old rows are destroyed first, so a reload does not stack a second set. Item i is built
		// for entry i, and OnClaimCallback relies on that when it indexes items by CurrentItem.
		for (int i = 0; i < items.Count; i++)
		{
			Destroy(items[i].gameObject);
		}
		items.Clear();
		for (int i = 0; i < AwardRankManager.Instance.Count; i++)
		{
			ItemAwardRankWidget item = ItemAwardRankWidget.Create(awardRankView, awardRankView.itemGrid, i, this, commonController, StartMatch);
			item.gameObject.name = "match" + i;
			items.Add(item);
		}
		awardRankView.ShowPage(AwardRankManager.Instance.CurrentItem);
	}

	/// <summary>
	/// 当前赛事的按钮：报名中则开始比赛，发奖后填写领奖信息
	/// </summary>
	private void StartMatch(GameObject go)
	{
		EntityAwardRank entity = AwardRankManager.CurrentEntity;
		// For a match that has already been awarded, this button opens the claim form instead of
		// starting a race.
		if (entity.state == (int)EntityAwardRank.ChallengeState.MATCH_STATE_AWARD)
		{
			awardRankView.ShowClaim(true);
			return;
		}
		// Coins are only checked here. They are taken in OnAIInfoCallback after the rivals have
		// loaded, so a failed load costs nothing.
		if (!entity.isMatchFree() && GameSettings.CountCoin < entity.costValue.Value)
		{
			OnlineController.Instance.ShowErrorMessage((int)OnlineController.Error.COIN_LACK_ERROR, gameObject, null, null);
			return;
		}
		awardRankView.ShowWaiting(true);
		AwardRankManager.Instance.LoadAIInfo(OnAIInfoCallback);
	}

	private void OnAIInfoCallback(object request, object response, int error)
	{
		awardRankView.ShowWaiting(false);
		error = ErrorOf(response, error);
		if (error != 0)
		{
			OnlineController.Instance.ShowErrorMessage(error, gameObject, StartMatch, null);
			return;
		}
		EntityAwardRank entity = AwardRankManager.CurrentEntity;
		if (!entity.isMatchFree())
		{
			GameSettings.SubCountCoin(entity.costValue.Value);
		}
		SceneConstant.isAwardRank = true;
		// the garage's start button reads the selected level: the match's own
		RaceGhostManager.currentLevelInfo = CreateLevel(entity);
		CarController.entry = (int)CarController.EntryEnum.main;
		CarView.entry = (int)CarView.EntryEnum.normal;
		// Going from 3 to 1 hides this screen instead of destroying it, so Create can show it
		// again. SceneLast becomes 3.
		SceneConstant.ReplaceScene(this, 3, 1);
	}

	// the match's level, with the player's best time of the match as its record
	private static LevelInfoMatch CreateLevel(EntityAwardRank entity)
	{
		return new LevelInfoMatch(63, 20001, entity.matchId.Value, ModeInfoData.MODE_POSITION, entity.GetTrackInfo().Id,
						  entity.trackDir.Value, entity.trackLap.Value,
						  (int)EntityAwardRank.GetUserRecode(entity.matchId.Value));
	}

	private void ShowRank(GameObject go)
	{
		MatchDataProvider table = awardRankView.tableRank;
		// Toggles the rank table. The table is only initialised when it becomes visible.
		bool show = !table.gameObject.activeSelf;
		table.gameObject.SetActive(show);
		if (show)
		{
			table.Init(this);
		}
	}

	/// <summary>
	/// 点击有回放的一行：下载回放文件后播放
	/// </summary>
	private void DownloadReplay(GameObject go)
	{
		MatchDataProvider table = awardRankView.tableRank;
		replayItem = table.GetResponse().rankList[table.GetRowIndex(go)];
		RequestReplay(go);
	}

	private void RequestReplay(GameObject go)
	{
		awardRankView.tableRank.ShowWaiting(true);
		OnlineController.Instance.GetReplayFile(replayItem.replayFile, replayItem.replaySize.Value, OnReplayCallback);
	}

	private void OnReplayCallback(object request, object response, int error)
	{
		awardRankView.tableRank.ShowWaiting(false);
		if (error != 0)
		{
			OnlineController.Instance.ShowErrorMessage(error, gameObject, RequestReplay, null);
			return;
		}
		EntityAwardRank entity = AwardRankManager.CurrentEntity;
		SceneConstant.isAwardRank = true;
		LevelInfoMatch level = CreateLevel(entity);
		RaceGhostManager.currentLevelInfo = level;
		// The replay's player is rebuilt from the rank row and is given an empty rival list.
		VehicleInfo player = new VehicleInfo(true, replayItem.userName, replayItem.userIcon.GetValueOrDefault(),
						  CarInfoManager.GetCarInfoByGID(replayItem.carId.Value));
		ResponseAIInfo aiInfo = new ResponseAIInfo();
		aiInfo.aiList = new List<EntityAwardRankAIInfo>();
		RaceGhostManager.StartNornalLevel(RaceConfig.GetLevelConfig(level, player, aiInfo, entity), player, 1, false);
	}

	/// <summary>
	/// 提交领奖信息，成功后发放奖励
	/// </summary>
	private void UploadClaim(GameObject go)
	{
		// If either field is empty, the tap does nothing and no message is shown.
		if (string.IsNullOrEmpty(awardRankView.labelRealName.text) || string.IsNullOrEmpty(awardRankView.labelPhone.text))
		{
			return;
		}
		// The details are stored in GameSettings before the request is sent.
		GameSettings.RealName = awardRankView.labelRealName.text;
		GameSettings.PhoneNumber = awardRankView.labelPhone.text;
		awardRankView.ShowWaiting(true);
		OnlineController.Instance.UploadGetAwardInfo(OnClaimCallback);
	}

	private void OnClaimCallback(object request, object response, int error)
	{
		awardRankView.ShowWaiting(false);
		error = ErrorOf(response, error);
		if (error != 0)
		{
			OnlineController.Instance.ShowErrorMessage(error, gameObject, UploadClaim, null);
			return;
		}
		awardRankView.ShowClaim(false);
		// Marks the claim as written, then refreshes the match's start button.
		AwardRankManager.CurrentEntity.SetPrefabValue(EntityAwardRank.InterfaceEnum.writeAwardInfo, 1);
		items[AwardRankManager.Instance.CurrentItem].RefershStartButton();
	}

	public override void Back(GameObject button)
	{
		// Back always leaves for the main scene, whatever screen came before.
		Application.LoadLevel("MainScene");
	}

	public static void Create(CommonController commonController)
	{
		// Only one screen instance is ever built. Later calls reactivate it and reload its list
		// through Init.
		if (instance == null)
		{
			GameObject temp = (GameObject)Instantiate(Resources.Load("Prefab/View/ViewAwardRank"));
			instance = temp.GetComponent<AwardRankController>();
		}
		instance.gameObject.SetActive(true);
		instance.Init(commonController);
	}
}
