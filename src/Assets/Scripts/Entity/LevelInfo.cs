/*
 * Holds one race level: its fixed setup from the constructor (track, mode, limits, ticket and coin
 * and skill-point rewards) together with progress saved in PlayerPrefs. Progress is stored under a
 * key name plus the level Id and is read back when the object is built. The setters only move
 * progress forward: stars only rise, flags only turn on, and the record time only improves. A
 * second group of PlayerPrefs entries, keyed by name plus GID, holds data for uploading a record:
 * SaveRecord writes it, GetRecord builds an EntityRecord from it, and the static UploadSuccess
 * stores the server's reply under the record's levelId.
 */
using System;
using UnityEngine;

public class LevelInfo
{
    #region const string
    private const string LEVEL_UNLOCK_STARS = "LevelunlockStars";
    private const string LEVEL_SKILL_POINT_OBTAINED_BY_PLAY = "LevelSkillPointObtainedByPlay";
    private const string LEVEL_SKILL_POINT_OBTAINED = "LevelSkillPointObtained";
    private const string LEVEL_RECORD_TIME = "LevelRecordTime";
    private const string LEVEL_FAIL_TIMES = "FailTimes";
    #endregion
    #region Properties for record upload
    private const string PROPERTY_N2OCOUNT = "LV_N2OCount_";
    private const string PROPERTY_CRASHCOUNT = "LV_CrashCount_";
    private const string PROPERTY_CARID = "LV_CarID_";
    private const string PROPERTY_RECORDID = "LV_RecordID_";
    private const string PROPERTY_UPLOAD = "LV_Upload";
    private const string PROPERTY_STATUS = "LV_Status";
    #endregion
    /// <summary>
    /// Key suffix for the progress entries above.
    /// </summary>
    private int mId;
    /// <summary>
    /// Key suffix for the upload entries and the levelId sent in records.
    /// </summary>
    private int mGID;
    private int mChapterId;
    private int mRaceTypeId;
    private int mTrackId;
    private bool bIsReverse;
    private int mRoundAmount;
    /// <summary>
    /// Time limits for the star grades: index 0 is three stars, 1 two stars, 2 one star.
    /// </summary>
    private float[] mPassLimit;

    private int mFirstPassRewardCoin;
    private int mRecordRewardCoin;
    private int mPlayRewardCoin;
    /// <summary>
    /// Coin reward for each star grade, in the same 3-2-1 order as mPassLimit.
    /// </summary>
    private int[] mStarRewordCoin;

    private int mFirstPassRewardSkillPoint;
    private int mRecordRewardSkillPoint;
    private int mPlayRewardSkillPoint;
    private int[] mStarRewardSkillPoint;

    private int mLimitId;
    private int mLimitType;

    private int mTicketId;
    private ShopInfo mTicketInfo;

    private int mUnlockStars;
    private bool bIsSkillPointObtained;
    private bool bIsSkillPointObtainedByPlay;

    protected float mRecordTime;

    //失败次数
    protected int mFailTime;
    
    /// <summary>
    /// Failures in a row on this level within this run. It is not saved, unlike mFailTime.
    /// </summary>
    private int mFailCountATime;

    private EntityRecord myRecord;

    public LevelInfo()
    {

    }

    public LevelInfo(int id, int gid, int chapterId, int raceType, int trackId, float difficulty, int isReverse,
        int roundAmount, int tickitId, int limitType, int? limitId,
        float timeLimitPass3Stars, float timeLimitPass2Stars, float timeLimitPass1Star,
        int firstPassRewardCoin, int rewardCoin3Stars, int rewardCoin2Stars, int rewardCoin1Star, int recordRewardCoin, int playRewardCoin,
        int firstPassRewardSkillPoint, int rewardSkillPoint3Stars, int rewardSkillPoint2Stars, int rewardSkillPoint1Star, int recordRewardSkillPoint, int playRewardSkillPoint)
    {
        mId = id;
        mGID = gid;
        mChapterId = chapterId;
        mRaceTypeId = raceType;
        mTrackId = trackId;
        mRoundAmount = roundAmount;
        // The value 1 means reverse, and any other value means forward.
        bIsReverse = isReverse == 1;

        mLimitType = limitType;
        // A null limitId leaves mLimitId at 0.
        if (limitId != null)
        {
            mLimitId = (int)limitId;
        }
        mTicketId = tickitId;

        mPassLimit = new float[3];
        mPassLimit[0] = timeLimitPass3Stars;
        mPassLimit[1] = timeLimitPass2Stars;
        mPassLimit[2] = timeLimitPass1Star;

        mFirstPassRewardCoin = firstPassRewardCoin;
        mRecordRewardCoin = recordRewardCoin;
        mPlayRewardCoin = playRewardCoin;
        mStarRewordCoin = new int[3];
        mStarRewordCoin[0] = rewardCoin3Stars;
        mStarRewordCoin[1] = rewardCoin2Stars;
        mStarRewordCoin[2] = rewardCoin1Star;

        mFirstPassRewardSkillPoint = firstPassRewardSkillPoint;
        mRecordRewardSkillPoint = recordRewardSkillPoint;
        mPlayRewardSkillPoint = playRewardSkillPoint;
        mStarRewardSkillPoint = new int[3];
        mStarRewardSkillPoint[0] = rewardSkillPoint3Stars;
        mStarRewardSkillPoint[1] = rewardSkillPoint2Stars;
        mStarRewardSkillPoint[2] = rewardSkillPoint1Star;
        // Saved progress is loaded here: 0 stars if the level was never passed, and a record time
        // of -1 if none has been set.
        mUnlockStars = PlayerPrefs.GetInt(LEVEL_UNLOCK_STARS + mId, 0);
        mRecordTime = PlayerPrefs.GetFloat(LEVEL_RECORD_TIME+mId,-1);
        bIsSkillPointObtained = PlayerPrefs.GetInt(LEVEL_SKILL_POINT_OBTAINED + mId, 0)==1;
        bIsSkillPointObtainedByPlay = PlayerPrefs.GetInt(LEVEL_SKILL_POINT_OBTAINED_BY_PLAY + mId, 0)==1;
        //取失败次数
        mFailTime = PlayerPrefs.GetInt(LEVEL_FAIL_TIMES + mId, 0);
    }
    /// <summary>
    /// Shared by all LevelInfo objects, so a run of failures is broken when any other level fails
    /// in between.
    /// </summary>
    private static int lastFailedLevelId = -1;

    public virtual int UnlockStars
    {
        get { return mUnlockStars; }
        set
        {
            // Only a higher value is kept and saved. Setting 2 when 3 stars are stored changes
            // nothing.
            if (value > mUnlockStars)
            {
                mUnlockStars = value;
                PlayerPrefs.SetInt(LEVEL_UNLOCK_STARS + mId, mUnlockStars);
            }
        }
    }

    public virtual bool IsSkillPointObtained
    {
        get { return bIsSkillPointObtained; }
        set
        {
            // Setting false is ignored, so once the flag is saved as 1 it stays true.
            if (value)
            {
                PlayerPrefs.SetInt(LEVEL_SKILL_POINT_OBTAINED+mId,1);
                bIsSkillPointObtained = value;
            }
        }
    }

    public virtual bool IsSkillPointObtainedByPlay
    {
        get { return bIsSkillPointObtainedByPlay; }
        set
        {
            if (value)
            {
                PlayerPrefs.SetInt(LEVEL_SKILL_POINT_OBTAINED_BY_PLAY + mId,1);
                bIsSkillPointObtainedByPlay = value;
            }
        }
    }


    /// <summary>
    /// 关卡ID
    /// </summary>
    public int Id
    {
        get { return mId; }
    }

    /// <summary>
    /// SQLite中配置的GID
    /// </summary>
    public int GID
    {
        get {return mGID;}
    }

    /// <summary>
    /// 章节id
    /// </summary>
    public int ChapterId
    {
        get { return mChapterId; }
    }

    /// <summary>
    /// 关卡地图信息
    /// </summary>
    public TrackInfo TrackInfo
    {
        // Looked up in the shared track table on each read.
        get { return TrackInfoData.datas[mTrackId]; }
    }

    /// <summary>
    /// 模式类型
    /// </summary>
    public ModeInfo RaceType
    {
        get { return ModeInfoData.datas[mRaceTypeId]; }
    }

    /// <summary>
    /// Mode中的参数
    /// </summary>
    public int RoundAmount
    {
        get { return mRoundAmount; }
    }

    /// <summary>
    /// 通过标准
    /// </summary>
    public float[] TimeLimitPassStandard
    {
        get { return mPassLimit; }
    }

    public int FirstPassRewardCoin
    {
        get { return mFirstPassRewardCoin; }
    }

    public int RecordRewardCoin
    {
        get { return mRecordRewardCoin; }
    }

    public int PlayRewardCoin
    {
        get { return mPlayRewardCoin; }
    }

    public int[] StarRewardCoin
    {
        get { return mStarRewordCoin; }
    }

    public int FirstPassRewardSkilPoint
    {
        get { return mFirstPassRewardSkillPoint; }
    }

    public int RecordRewardSkillPoint
    {
        get { return mRecordRewardSkillPoint; }
    }

    public int PlayRewardSkillPoint
    {
        get { return mPlayRewardSkillPoint; }
    }

    public int[] StarRewardSkillPoint
    {
        get { return mStarRewardSkillPoint; }
    }
    /// <summary>
    /// 门票信息
    /// </summary>
    public ShopInfo TicketInfo
    {
        get
        {
            // Read again from ShopInfoData each time. For chapter 9 the buy name and description
            // are then rebuilt from an archive entry.
            mTicketInfo = ShopInfoData.datas[mTicketId];
            if (mChapterId == 9)
            {
                // The archive index is mId - 53, so level 54 maps to archive 1 and level 55 to
                // archive 2.
                int index = mId - 54 + 1;
                mTicketInfo.BuyInfo.Name = string.Format(i18n.GetString(mTicketInfo.GoodNameId),ArchiveInfoData.datas[index].ArchiveName);
                mTicketInfo.BuyInfo.Desc = string.Format(i18n.GetString(mTicketInfo.HintId), ArchiveInfoData.datas[index].ArchiveName);
                
            }
            return mTicketInfo;
        }
    }

    /// <summary>
    /// 关卡限制信息
    /// </summary>
    public LimitInfo LimitType
    {
        get { return LimitInfoData.datas[mLimitType]; }
    }

    /// <summary>
    /// 对应关卡限制id
    /// </summary>
    public int LimitId
    {
        get { return mLimitId; }
    }

    /// <summary>
    /// 顺逆方向
    /// </summary>
    public bool IsReverse
    {
        get { return bIsReverse; }
    }

    public int FailTimes
    {
        get { return mFailTime; }
    }

    /// <summary>
    /// 当前最多能获取的金币
    /// </summary>
    public int CurrentMostCoin
    {
        get
        {
			// Levels in the exam chapter give no coins.
			if(ChapterId==ChapterInfoData.CHAPTER_EXAM){//宝库奖励无金币
				return 0;
			}
            // Once any star is stored, the first-pass coins are left out. For example, 3-star
            // reward 100, record 50 and first pass 200 give 350 before the first pass and 150
            // after.
            if (UnlockStars != 0)
            {
                return StarRewardCoin[0] + RecordRewardCoin;
            }
            return (StarRewardCoin[0] + RecordRewardCoin + FirstPassRewardCoin);
        }
    }

    /// <summary>
    /// 当前最多能获取的技能点
    /// </summary>
    public int CurrentMostSkillPoint
    {
        get
        {
            // Exam levels map to archive Id - EXAM_FIRST_ID + 1. An archive whose id is at or
            // below the current achievement gives 0, and otherwise its SkillPoint is given.
            if(ChapterId==ChapterInfoData.CHAPTER_EXAM){
                //以前通过的关卡不能再获得技能点奖励
                if(Id-LevelInfoData.EXAM_FIRST_ID+1<=ArchiveInfoManager.GetCurrentArchivement().Id){
                    return 0;
                }else{
                    return ArchiveInfoData.datas[Id-LevelInfoData.EXAM_FIRST_ID+1].SkillPoint;
                }
            }
            // The first-pass bonus is left out once stars exist or the skill-point flag was set.
            if (UnlockStars != 0||IsSkillPointObtained)
            {
                return StarRewardSkillPoint[0] + RecordRewardSkillPoint;
            }
            return (StarRewardSkillPoint[0] + RecordRewardSkillPoint + FirstPassRewardSkilPoint);
        }
    }

    /// <summary>
    /// 失败
    /// </summary>
    public void Fail()
    {
        // The total failure count is saved on every call.
        mFailTime++;
        PlayerPrefs.SetInt(LEVEL_FAIL_TIMES + mId, mFailTime);
		
        // Counts only a repeat failure of the level that failed last. Failing A, then A again
        // gives 1. Failing B in between stops A's count from rising on its next failure.
        if (lastFailedLevelId == Id)
        {
            mFailCountATime ++;
            Debug.Log("Fail==="+mFailCountATime);
        }
        
        lastFailedLevelId = Id;
    }
    
    public int FailCountAtime
    {
        get {
            Debug.Log("FailCountAtime==="+mFailCountATime);
            return mFailCountATime; 
        }
    }

    /// <summary>
    /// 参考信息
    /// </summary>
    public float RecordTime
    {
        get{return mRecordTime;}
        set
        {
            //小于0：error，等于0？
            if((value < mRecordTime && value > 0 && mRecordTime>0) || mRecordTime == -1)
            {
                mRecordTime = value;
                PlayerPrefs.SetFloat(LEVEL_RECORD_TIME+mId,mRecordTime);
            }
        }
    }

    /// <summary>
    /// 记录上传过一次的记录
    /// </summary>
    public void SaveRecord(RaceRegister hero)
    {
        // Marks the level as waiting for upload and stores the car GID, crash count and N2O count
        // under this level's GID.
        SetProperty(PROPERTY_UPLOAD,1);
        SetProperty(PROPERTY_CARID, hero.vehicle.carInfo.GID);
        SetProperty(PROPERTY_CRASHCOUNT, hero.TotalCrashRoadCount);
        SetProperty(PROPERTY_N2OCOUNT, hero.TotalN2OFireCount);
    }

    public EntityRecord GetRecord()
    {
        // One EntityRecord per level is reused, and it is filled again on every call.
        if (myRecord == null)
        {
            myRecord = new EntityRecord();
        }
        myRecord.id = GetProperty(PROPERTY_RECORDID);
        // 0 is the PlayerPrefs default for a missing entry, so a missing race id or car id is sent
        // as null.
        if (myRecord.id == 0)
        {
            myRecord.id = null;
        }
        myRecord.uid = OnlineSettings.UserID;
        myRecord.levelId = GID;
        myRecord.cid = GetProperty(PROPERTY_CARID);
        if (myRecord.cid == 0)
        {
            myRecord.cid = null;
        }
        // Seconds are rounded to two decimals, then turned into hundredths: 63.237 becomes 63.24
        // and then 6324. With no record, -1 gives -100.
        myRecord.t = (int)Math.Round(Math.Round(RecordTime, 2) * 100);
        myRecord.n2o = GetProperty(PROPERTY_N2OCOUNT);
        myRecord.crash = GetProperty(PROPERTY_CRASHCOUNT);
        return myRecord;
    }

    private int GetProperty(string name)
    {
        return GetProperty(name, mGID);
    }
    /// <summary>
    /// The key is the name with the number appended, for example "LV_CarID_" with 12 gives
    /// "LV_CarID_12".
    /// </summary>
    private static int GetProperty(string name,int append)
    {
        return PlayerPrefs.GetInt(name + append,0);
    }

    private void SetProperty(string name,int v)
    {
        SetProperty(name, mGID, v);
    }
    /// <summary>
    /// Static so that UploadSuccess can write entries for a GID without a LevelInfo object.
    /// </summary>
    private static void SetProperty(string name, int append, int v)
    {
        PlayerPrefs.SetInt(name + append, v);
    }
    /// <summary>
    /// 服务器确认收到
    /// </summary>
    public static void UploadSuccess(EntityRecord record, ResponseRecordUpdate response)
    {
        // The race id from the server is saved as the record id, so the next GetRecord sends it
        // back. record.levelId holds the GID that GetRecord put in.
        if (response.raceId != null)
        {
            SetProperty(PROPERTY_RECORDID, record.levelId.Value, response.raceId.Value);
        }
        if (response.status != null)
        {
            SetProperty(PROPERTY_STATUS, record.levelId.Value, response.status.Value);
        }
        // A status of zero or below clears the upload flag. A positive status leaves the flag set.
        if (response.status != null && (int)response.status <= 0)
        {
            SetProperty(PROPERTY_UPLOAD, record.levelId.Value, 0);
        }
    }

    public bool IsBlack()
    {
        // True only when the last saved upload status is -1.
        return GetProperty(PROPERTY_STATUS) == -1;
    }
    /// <summary>
    /// 未上传
    /// </summary>
    public bool NeedUploaded()
    {
        // True while the flag set by SaveRecord is 1. Only UploadSuccess with a status of 0 or
        // below clears it.
        return GetProperty(PROPERTY_UPLOAD)==1;
    }
}
