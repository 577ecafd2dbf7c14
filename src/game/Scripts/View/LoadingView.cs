/*
 * Fills the pre-race loading screen from the selected level, car and award-rank data, then turns
 * the progress label into a click-to-continue countdown. Start picks one of three layouts. A
 * normal award-rank race lists the AI opponents, a non-normal award-rank race hides the title,
 * track and info panels, and any other level shows either the exam badge panel or the regular
 * reward table. RefreshProgress(int) shows the load percent while loading. The delegate overload
 * binds the continue action to the container's click, and that action runs when the player clicks,
 * when Update's 10-second countdown ends, or at once for non-normal award-rank races.
 */
using UnityEngine;

public class LoadingView : AbstractView
{
	/**
	 * icon rank sprite name
	 * */
	private const string STR_ICON_RANK = "Icon";

	public UILabel labelTip;
	public UILabel labelLoading;
	public UILabel labelProgress;
	public AudioClip soundLoading;
	
	public GameObject container;

	public UIEventListener.VoidDelegate delClickToContinue;
	
	public UILabel labelTitle;
	public UILabel labelRule;
	public UILabel labelTrack;
	public UISprite imgCarClass;
	public UILabel labelCarNameHint;
	public UILabel labelCarName;
	
	public UISprite imgTrack;
	
	public GameObject panelRegular;
	public UILabel panelInfoLabelTitle;
	public UILabel panelInfoLabelRankHint;
	public UILabel panelInfoLabelStarHint;
	public UILabel panelInfoLabelCoinBenefitHint;
	public UILabel panelInfoLabelSkillPointBenefitHint;
	public GameObject panelStand1;
	public UILabel panelInfoLabelStand1;
	public UISprite panelInfoImgStand1;
	public UILabel panelInfoLabelStand1Coin;
	public UILabel panelInfoLabelStand1SkillPoint;
	public GameObject panelStand2;
	public UILabel panelInfoLabelStand2;
	public UISprite panelInfoImgStand2;
	public UILabel panelInfoLabelStand2Coin;
	public UILabel panelInfoLabelStand2SkillPoint;
	public GameObject panelStand3;
	public UILabel panelInfoLabelStand3;
	public UISprite panelInfoImgStand3;
	public UILabel panelInfoLabelStand3Coin;
	public UILabel panelInfoLabelStand3SkillPoint;
	public UILabel panelInfoLabelNewRecord;
	public UILabel panelInfoLabelNewRecordCoin;
	public UILabel panelInfoLabelNewRecordSkillPoint;
	public GameObject panelFirstPlay;
	public UILabel panelInfoLabelFirstPlay;
	public UILabel panelInfoLabelFirstPlayCoin;
	public UILabel panelInfoLabelFirstPlaySkillPoint;
	public GameObject panelFirstPlayObtained;
	public UILabel panelFirstPlayObtainedHint;

	public GameObject panelExam;
	public UILabel panelExamHint;
	public UISprite panelExamBargeBackground;
	public UISprite panelExamBargeForeground;

	/// <summary>
	/// One entry per AI opponent slot. In each item, the first three UILabels in child order take
	/// the name, archive name and car name, and the first UISprite takes the avatar.
	/// </summary>
	public GameObject[] panelAwardItems;
	public GameObject panelAward;
	public UILabel panelNick;
	public UILabel panelLevel;
	public UILabel panelCar;
	
	public GameObject panelWidgetInfo;
	public UISprite spriteNewRecord;
    public UISprite spriteFirstPlay;
    public UISprite spriteFirstPlayNew;
    /// <summary>
    /// The badge sprite names are looked up through i18n, so the artwork shown follows the current
    /// language table.
    /// </summary>
    private void Awake()
    {
        //begin load ras: firstPlayPic,firstPlayNewPic,newRecord
        spriteFirstPlay.spriteName = i18n.GetString(640);
        spriteFirstPlayNew.spriteName = i18n.GetString(640);
        spriteNewRecord.spriteName = i18n.GetString(641);
    }

	private void Start()
	{
		if(SceneConstant.isAwardRank) {
			if(RaceManager.IsNormal) {
				labelTitle.text = AwardRankManager.CurrentEntity.name;
				labelRule.text = string.Format(i18n.GetString(107), i18n.GetString(385));
				// trackDir 0 gets the same suffix, string 92, as a non-reversed regular level
				// below; any other value gets string 91.
				if(AwardRankManager.CurrentEntity.trackDir.Value == 0) {
					labelTrack.text = string.Format(i18n.GetString(108), AwardRankManager.CurrentEntity.GetRoadName(), AwardRankManager.CurrentEntity.trackLap.Value) + " " + i18n.GetString(92);
				}else{
					labelTrack.text = string.Format(i18n.GetString(108), AwardRankManager.CurrentEntity.GetRoadName(), AwardRankManager.CurrentEntity.trackLap.Value) + " " + i18n.GetString(91);
				}
				labelCarNameHint.text = string.Format(i18n.GetString(109), CarInfoManager.GetCurrentCarInfo().ClassType.ClassTypeName, CarInfoManager.GetCurrentCarInfo().CarName);
				imgCarClass.spriteName = STR_ICON_RANK + CarInfoManager.GetCurrentCarInfo().ClassType.ClassTypeName;
				labelCarName.text = CarInfoManager.GetCurrentCarInfo().CarName;
				
				panelRegular.SetActive(false);
				panelExam.SetActive(false); 
				panelAward.SetActive(true);
				panelNick.text = i18n.GetString(296);
				panelLevel.text = i18n.GetString(297);
				panelCar.text = i18n.GetString(303);
				
				// Slots beyond the AI list count are hidden; for example, 5 slots and 3 AIs leaves
				// slots 3 and 4 inactive.
				for(int i = 0; i < panelAwardItems.Length; i++) {
					if(i >= AwardRankManager.CurrentAIInfo.aiList.Count) {
						panelAwardItems[i].gameObject.SetActive(false);						
					}else{
						panelAwardItems[i].gameObject.SetActive(true);
						EntityAwardRankAIInfo entityAIHero = AwardRankManager.CurrentAIInfo.aiList[i];
						UILabel[] panelInfoItemLabels = panelAwardItems[i].GetComponentsInChildren<UILabel>();
						panelInfoItemLabels[0].text = entityAIHero.aiName;
						panelInfoItemLabels[1].text = ArchiveInfoManager.GetArchivementBySkillPoint(entityAIHero.skillPoint.Value).ArchiveName;
						panelInfoItemLabels[2].text = CarInfoManager.GetCarInfoByGID(entityAIHero.carId.Value).CarName;
						UISprite[] items = panelAwardItems[i].GetComponentsInChildren<UISprite>();
						items[0].spriteName = "Avatar_" + entityAIHero.aiIcon;
					}
				}
				LevelInfo levelInfoSelected = LevelInfoManager.GetSelectedLevelInfo();
				imgTrack.spriteName = levelInfoSelected.TrackInfo.TrackPic;
			}else{
				// Non-normal award-rank races show only the rule, car and loading labels.
				labelTitle.gameObject.SetActive(false);
				imgTrack.gameObject.SetActive(false);
				panelRegular.SetActive(false);
				panelWidgetInfo.SetActive(false);
			}
		}else{
			labelTip.text = TipInfoModel.GetRandomTip();
			
			LevelInfo levelInfoSelected = LevelInfoManager.GetSelectedLevelInfo();
			// ChapterId is zero-based and shown plus one, so chapter 0 displays as 1.
			string strChapterId = (levelInfoSelected.ChapterId+1).ToString();
			string strTrackName = levelInfoSelected.TrackInfo.TrackName;
			// Levels are numbered within blocks of six; for example, Id 13 gives 13 % 6 + 1 = 2.
			int levelNumber = levelInfoSelected.Id%6 + 1;
			
			// Exam chapters replace the chapter with L and number each level by its offset from
			// the exam chapter's first level. If that first Id is 40, Id 42 gives 3, which then
			// indexes ArchiveInfoData.datas for the name and, below, the badge.
			if(levelInfoSelected.ChapterId >= ChapterInfoData.CHAPTER_EXAM) {
				strChapterId = "L";
				levelNumber = levelInfoSelected.Id - LevelInfoManager.GetExamChapter().LevelInfos[0].Id + 1;
				strTrackName = ArchiveInfoData.datas[levelNumber].ArchiveName;
				labelRule.text = string.Format(i18n.GetString(107), i18n.GetString(384));
				labelTitle.text = string.Format(i18n.GetString(79), strChapterId, levelNumber, string.Format(i18n.GetString(170), strTrackName));
			}else{
				strTrackName = strTrackName + " " + levelInfoSelected.RaceType.ModeName;
				labelRule.text = string.Format(i18n.GetString(107), levelInfoSelected.RaceType.Desc);
				labelTitle.text = string.Format(i18n.GetString(79), strChapterId, levelNumber, strTrackName);
			}
		
			labelCarNameHint.text = string.Format(i18n.GetString(109),
				CarInfoManager.GetCurrentCarInfo().ClassType.ClassTypeName, 
				CarInfoManager.GetCurrentCarInfo().CarName);
			imgCarClass.spriteName = STR_ICON_RANK + CarInfoManager.GetCurrentCarInfo().ClassType.ClassTypeName;
			labelCarName.text = CarInfoManager.GetCurrentCarInfo().CarName;
			
			if(!levelInfoSelected.IsReverse) {
				labelTrack.text = string.Format(i18n.GetString(108), 
					levelInfoSelected.TrackInfo.TrackName, levelInfoSelected.RoundAmount) + " " + i18n.GetString(92);
			}else{
				labelTrack.text = string.Format(i18n.GetString(108), 
					levelInfoSelected.TrackInfo.TrackName, levelInfoSelected.RoundAmount)  + " " + i18n.GetString(91);
			}
			
			imgTrack.spriteName = levelInfoSelected.TrackInfo.TrackPic;

			// This is the same exam test as above, now choosing between the exam panel and the
			// regular reward panel.
			if(levelInfoSelected.ChapterId >= ChapterInfoData.CHAPTER_EXAM) {
				panelRegular.SetActive(false);
				panelExam.SetActive(true);
				panelExamBargeBackground.spriteName = ArchiveInfoData.datas[levelNumber].IconLarge;
				panelExamBargeForeground.spriteName = ArchiveInfoData.datas[levelNumber].IconForeground;
				
				// While the player's current archive Id is below this exam's number, the hint
				// joins string 16, formatted with 1, and the skill-point reward from string 114;
				// otherwise it shows string 113.
				if(ArchiveInfoManager.GetCurrentArchivement().Id < levelNumber) {
					panelExamHint.text = string.Format(i18n.GetString(16), 1) + string.Format(i18n.GetString(114), ArchiveInfoData.datas[levelNumber].SkillPoint);
				}else{
					panelExamHint.text = i18n.GetString(113);
				}
			}else{
				panelRegular.SetActive(true);
				panelExam.SetActive(false);
				panelInfoLabelTitle.text = i18n.GetString(8);
				panelInfoLabelRankHint.text = i18n.GetString(12);
				panelInfoLabelStarHint.text = i18n.GetString(13);
				panelInfoLabelCoinBenefitHint.text = i18n.GetString(14);
				panelInfoLabelSkillPointBenefitHint.text = i18n.GetString(15);
				
				panelInfoLabelNewRecord.text = i18n.GetString(17);
				panelInfoLabelNewRecordCoin.text = "+" + levelInfoSelected.RecordRewardCoin.ToString();
				panelInfoLabelNewRecordSkillPoint.text = "+" + levelInfoSelected.RecordRewardSkillPoint;
				
				panelInfoLabelFirstPlay.text = i18n.GetString(18);
				panelInfoLabelFirstPlayCoin.text = "+" + levelInfoSelected.FirstPassRewardCoin.ToString();
				panelInfoLabelFirstPlaySkillPoint.text = "+" + levelInfoSelected.FirstPassRewardSkilPoint;
				
				// The reward arrays are read at indexes 0 to 2, one per stand.
				panelInfoLabelStand1Coin.text = "+" + levelInfoSelected.StarRewardCoin[0].ToString();
				panelInfoLabelStand1SkillPoint.text = "+" + levelInfoSelected.StarRewardSkillPoint[0];
				
				panelInfoLabelStand2Coin.text = "+" + levelInfoSelected.StarRewardCoin[1].ToString();
				panelInfoLabelStand2SkillPoint.text = "+" + levelInfoSelected.StarRewardSkillPoint[1];
				
				panelInfoLabelStand3Coin.text = "+" + levelInfoSelected.StarRewardCoin[2].ToString();
				panelInfoLabelStand3SkillPoint.text = "+" + levelInfoSelected.StarRewardSkillPoint[2];
				
				// Position and duel modes label the stands by place and time-limit mode by its
				// three time standards, and duel also hides the third stand. Other modes keep the
				// stand labels as set in the scene.
				if(levelInfoSelected.RaceType.Id == ModeInfoData.MODE_POSITION) {
					panelInfoLabelStand1.text = string.Format(i18n.GetString(16), 1);
					panelInfoLabelStand2.text = string.Format(i18n.GetString(16), 2);
					panelInfoLabelStand3.text = string.Format(i18n.GetString(16), 3);
				}
				if(levelInfoSelected.RaceType.Id == ModeInfoData.MODE_TIME_LIMIT) {
					panelInfoLabelStand1.text = Utils.ConvertTime2String(levelInfoSelected.TimeLimitPassStandard[0]);
					panelInfoLabelStand2.text = Utils.ConvertTime2String(levelInfoSelected.TimeLimitPassStandard[1]);
					panelInfoLabelStand3.text = Utils.ConvertTime2String(levelInfoSelected.TimeLimitPassStandard[2]);
				}
				if(levelInfoSelected.RaceType.Id == ModeInfoData.MODE_DUEL) {
					panelInfoLabelStand1.text = string.Format(i18n.GetString(16), 1);
					panelInfoLabelStand2.text = string.Format(i18n.GetString(16), 2);
					panelInfoLabelStand3.text = string.Format(i18n.GetString(16), 3);
					panelStand3.gameObject.SetActive(false);
				}
				
				// Once the skill point is obtained, the first-play reward panel is swapped for a
				// notice whose text depends on whether the point came from play.
				if(levelInfoSelected.IsSkillPointObtained) {
					panelFirstPlayObtained.SetActive(true);
					panelFirstPlay.SetActive(false);
					if(levelInfoSelected.IsSkillPointObtainedByPlay) {
						panelFirstPlayObtainedHint.text = i18n.GetString(112);
					}else{
						panelFirstPlayObtainedHint.text = i18n.GetString(152);
					}
				}else{
					panelFirstPlayObtained.SetActive(false);
					panelFirstPlay.SetActive(true);
				}
			}
		}
	}
	
	/// <summary>
	/// Set by the delegate overload of RefreshProgress. Update counts down only while it is true
	/// and clears it before firing, so the click runs once.
	/// </summary>
	private bool waitForCountdown = false;
	
	//倒计时
	private float countdown = 10f;
	/// <summary>
	/// RefreshProgress sets its from color to white when loading ends.
	/// </summary>
	public TweenColor tween;
	
	private void Update()
	{
		if(waitForCountdown) {
			countdown -= Time.deltaTime;
			if(countdown <= 0) {	
				waitForCountdown = false;
				// Runs the same delegate a player's click would, with a null GameObject.
				UIEventListener.Get(container).onClick(null);
			}else{
				// The cast truncates, so 9.7 seconds shows as 9 and 0.5 seconds shows as 0 just
				// before firing.
				labelProgress.text = i18n.GetString(111) + " (" + (int)countdown + ")";
			}
		}
	}
	
	public void RefreshProgress(int progress)
	{
		// Shown while loading; for example, 42 gives LOADING... 42%.
		labelProgress.text = "LOADING... " + progress + "%";
	}
	
	public void RefreshProgress(UIEventListener.VoidDelegate delClickToContinue)
	{
		tween.from = new Color(1,1,1);
		// The container's click now runs the continue delegate, replacing any earlier click
		// handler.
		UIEventListener.Get(container).onClick = delClickToContinue;
		// Non-normal award-rank races skip the wait and continue at once.
		if(SceneConstant.isAwardRank && !RaceManager.IsNormal) {
			UIEventListener.Get(container).onClick(null);
		}else{
			// The first countdown text shows whole seconds without parentheses; Update then
			// switches to the parenthesized form.
			labelProgress.text = i18n.GetString(111) + " " + (int)countdown;
			waitForCountdown = true;
		}
	}
}
