/*
 * Handles the game's online traffic as Unity coroutines on one persistent object reached through
 * Instance: player profile sync, level record upload and query, match (award rank) queries and
 * results, and replay file upload and download. JSON requests go through RequestServerEnumerator,
 * which posts to SERVER_PRE plus an InterfaceEnum name and parses the reply into the requested
 * response type. Each finished request reports through FireCallback, which calls the single static
 * pending callback and then any action deferred by RequestQueue. Only one callback is held at a
 * time: starting a request overwrites it, and the first request to finish consumes it, which is
 * why UpdateAll skips itself while one is pending.
 */
using UnityEngine;
using System;
using fastJSON;

public class OnlineController : MonoBehaviour
{
    /// <summary>
    /// Shared by every serialization and parse in this class; built lazily by the JSONParam
    /// property.
    /// </summary>
    private static JSONParameters jsonParam;
    /// <summary>
    /// Set in Awake; Instance returns null until some OnlineController has woken, and a later Awake
    /// replaces it.
    /// </summary>
    private static OnlineController instance;

    public OnlineController()
    {
    }
    
    /// <summary>
    /// Reads the device identifiers once, so each profile sync compares against the same values.
    /// DontDestroyOnLoad keeps the object across scene loads, which also keeps request coroutines
    /// started on it running.
    /// </summary>
    public void Awake()
    {
        instance = this;
        this.imei = PlatformUtil.Instance.Sys_GetIMEI();
        this.imsi = PlatformUtil.Instance.Sys_GetIMSI();
        this.mac = PlatformUtil.Instance.Sys_GetMAC();
        this.gsm = PlatformUtil.Instance.Sys_GetGSM();
		// The version name's digits are joined into one int. For example, "1.2.3" becomes "123"
		// and then 123. int.Parse throws if anything besides digits and dots remains.
		this.version = int.Parse(PlatformUtil.Instance.Sys_GetVersionName().Replace(".",string.Empty));
        DontDestroyOnLoad(this.gameObject);
    }

    public static OnlineController Instance
    {
        get { return instance; }
    }

    /// <summary>
    /// Uses the D2_SERVER_HOST environment variable when it is set, otherwise the built-in host
    /// name; every URL in this class is rebuilt from it on each access.
    /// </summary>
    private static string SERVER_HOST { get { return Environment.GetEnvironmentVariable("D2_SERVER_HOST") ?? "game-server.example"; } }
    /// <summary>
    /// JSON endpoint root; RequestServerEnumerator appends an InterfaceEnum member name, so the
    /// action userQuery posts to the host on port 9814 under /d2/userQuery.
    /// </summary>
    private static string SERVER_PRE { get { return "https://" + SERVER_HOST + ":9814/d2/"; } }
    /// <summary>
    /// Member names, not their numbers, end up in request URLs, so renaming a member changes the
    /// endpoint it calls.
    /// </summary>
    private enum InterfaceEnum : int
    {
        user = 0,
            userQuery,
            record,
            recordQuery,
            update,
            match,
            matchNewUser,
            getAward,
            matchStart,
            matchFinish,
            matchRank,
            smsSupport,
    }

    /// <summary>
    /// Results are passed to callbacks as int. This class itself produces SUCCESS, SERVER_ERROR,
    /// NETWORK_ERROR and RECODE_FILE_NO_EXIT. RESULT_BLACK is -1, the same status value that
    /// OnlineSettings.IsBlackUser tests.
    /// </summary>
    public enum Error : int
    {
        RESULT_ALREADY_AWARD = -6,
        RESULT_NO_MATCH = -5,
        RESULT_MATCH_FINISHED = -4,
        RESULT_INVALID_MATCHID = -3,
        RESULT_INVALID_USERID = -2,
        RESULT_BLACK = -1,
        SUCCESS = 0,
        SERVER_ERROR = 1,
        NETWORK_ERROR = 2,
        COIN_LACK_ERROR = 3,
        RECODE_FILE_NO_EXIT = 4,
    }

    /// <summary>
    /// Created on first use with type extensions off and null values left out, so any field a
    /// request leaves null is not sent at all.
    /// </summary>
    private static JSONParameters JSONParam
    {
        get
        {
            if (jsonParam == null)
            {
                jsonParam = new JSONParameters();
                jsonParam.UseExtensions = false;
                jsonParam.SerializeNullValues = false;
            }
            return jsonParam;
        }
    }


    /// <summary>
    /// Device identifiers read once in Awake and written into every profile comparison.
    /// </summary>
    private string imei;
    private string imsi;
    private string mac;
    private string gsm;
    private int version;

    /// <summary>
    /// Sends a profile update only when some tracked value differs from the cached request;
    /// otherwise no request starts and onRequestCallback is never called.
    /// </summary>
    public void UpdateUserInfo(Constant.VoidObjectDelegate onRequestCallback)
    {
        var request = new RequestUserUpdate();
        if (UserUpdateRequestHasChanged(request))
        {
            StartCoroutine(RequestServerEnumerator<ResponseUserUpdate>(InterfaceEnum.user, request, onRequestCallback));
        }
    }

    
    /// <summary>
    /// Fills the request from the cached last-sent values, then writes the current game values in,
    /// returning whether any of them differed.
    /// </summary>
    private bool UserUpdateRequestHasChanged(RequestUserUpdate request)
    {
		
        request.Load(); // 从本地缓存的请求信息中的可用id等

        // No cached user id yet: only in this case are the signature and channel ids attached.
        if (request.id == null) // 是否缓存过请求信息有记录用户ID
        {
            request.sign = PlatformUtil.Instance.Sys_GetSign();
            request.wmChannel = PlatformUtil.Instance.Pay_GetWMChannelID();
            request.umengChannel = PlatformUtil.Instance.Pay_GetUMengChannelID();
        }

		// Uses |= rather than a short-circuit or, so every Change call runs and the request
		// carries all current values even after an earlier one has reported a change.
		bool hasChanged = request.ChangeName(GameSettings.HeroName);  // 用户名字
        hasChanged |= request.ChangeIcon(GameSettings.AvatarIndex);   // 用户icon
        hasChanged |= request.ChangeCoinCount(GameSettings.CountCoin); // 金币数
        hasChanged |= request.ChangeN2OCount(GameSettings.CountN2O); // n2o数
        hasChanged |= request.ChangeExamPassCount(ArchiveInfoManager.PassCount); // 通关关卡数
        hasChanged |= request.ChangeIMEI(imei);   // IMEI码
        hasChanged |= request.ChangeIMSI(imsi);   // IMSI码
        hasChanged |= request.ChangeSkillPoint(ArchiveInfoManager.SkillPoint); // 技巧值
        hasChanged |= request.ChangeStarCount(LevelInfoManager.StarCount); // 星星数
		hasChanged |= request.ChangeSMSPay(Payment.CurrencyPayedBySMS); // 短信支付购买
		hasChanged |= request.ChangeThirdPay(Payment.CurrencyPayedBy3RD); // 第三方支付购买
		hasChanged |= request.ChangeCarIDs(CarInfoManager.GetUnlockCars()); // 解锁的车
		hasChanged |= request.ChangePaintIDs(PaintInfoManager.GetUnlockedPaints()); // 解锁的涂装
        hasChanged |= request.ChangeMac(mac);
        hasChanged |= request.ChangeGsm(gsm);
        hasChanged |= request.ChangeVersion(this.version);
        // Wealth is recomputed first so that ChangeWealth compares against the fresh total.
        WealthManager.UpdateWealth();
        hasChanged |= request.ChangeWealth(WealthManager.Wealth);

        return hasChanged;
    }

    /// <summary>
    /// Handles the reply to a profile update. It stores the server status, which IsBlackUser reads
    /// later. When the server assigned a user id, that id is recorded on the request before saving,
    /// so the next Load starts from what was just sent.
    /// </summary>
    public void OnUpdateUserInfoCallback(object req, object res)
    {
		if (res == null)
		{
			Debug.Log("OnUpdateUserInfoCallback error!");
			return;	
		}

        ResponseUserUpdate response = res as ResponseUserUpdate;
        Debug.Log("status:" + response.status + response.userId);
        OnlineSettings.SetIntProperty(OnlineSettings.KEY_USER_STATUS, response.status);

        RequestUserUpdate request = req as RequestUserUpdate;
        if (response.userId != null) // 保存用户Id
        {
            request.ChangeUserID(response.userId);
        }
        request.Save();
    }

    /// <summary>
    /// Batches the profile delta and any pending level records into one update call. It does
    /// nothing while another request is pending or while the stored status marks the user as
    /// blacklisted. It sends nothing when neither part has content.
    /// </summary>
    public void UpdateAll()
    {
        if (HasUnfinishedRequest() || OnlineSettings.IsBlackUser())
            return;

        RequestUpdate request = new RequestUpdate();
        
        RequestUserUpdate userRequest = new RequestUserUpdate();
        bool user_info_changed = UserUpdateRequestHasChanged(userRequest);
        if (user_info_changed)
        {
            request.user = userRequest;
        }

        // Kept on the request object so the callback can pair server replies with these records by
        // index.
        request.records = LevelInfoManager.GetNeedUploadRecords();

        if (request.user != null || request.records != null )
        {
            StartCoroutine(RequestServerEnumerator<ResponseUpdate>(InterfaceEnum.update,
                request, OnUpdateAllCallback));
        }
    }

    /// <summary>
    /// Replies are matched to uploaded records by position: resRecords[i] belongs to
    /// request.records[i].
    /// </summary>
    public void OnUpdateAllCallback(object req, object res, int error)
    {
		if (res == null)
		{
			Debug.Log("OnUpdateAllCallback error!");
			return;
		}

        ResponseUpdate response = res as ResponseUpdate;
        RequestUpdate request = req as RequestUpdate;

        // 回复用户信息
        OnUpdateUserInfoCallback(request.user, response.user);

        // 回复用户等级记录信息
        ResponseRecordUpdate[] resRecords = response.records;
        if (resRecords != null)
        {
            for (int i = 0, iCount = resRecords.Length; i < iCount; i++)
            {
                LevelInfo.UploadSuccess(request.records[i], resRecords[i]);
            }
        }
    }
    
    public void ListUsers(object request, Constant.VoidObjectDelegate onRequestCallback)
    {
        StartCoroutine(RequestServerEnumerator<ResponseUserQuery>(InterfaceEnum.userQuery, request, onRequestCallback));
    }

    public void UpdateRecord(object request, Constant.VoidObjectDelegate onRequestCallback)
    {
        StartCoroutine(RequestServerEnumerator<ResponseRecordUpdate>(InterfaceEnum.record, request, onRequestCallback));
    }

    public void ListRecords(object request, Constant.VoidObjectDelegate onRequestCallback)
    {
        StartCoroutine(RequestServerEnumerator<ResponseRecordQuery>(InterfaceEnum.recordQuery, request, onRequestCallback));
    }

    /// <summary>
    /// Match list query for the stored user and payment channel; Payment.GetWMChannelID must return
    /// only digits because it is parsed to int.
    /// </summary>
    public void ListAwardRank(Constant.VoidObjectDelegate onRequestCallback)
    {
        RequestAwardRankQuery request = new RequestAwardRankQuery();
        request.userId = OnlineSettings.UserID;
        request.wmChannel = (int.Parse(Payment.GetWMChannelID()));
        request.protocolVer = GameSettings.ProtocolVer;
        StartCoroutine(RequestServerEnumerator<ResponseAwardRank>(InterfaceEnum.match, request, onRequestCallback));
    }

    /// <summary>
    /// Combines a match query whose userId is left null, so it is omitted from the JSON, with the
    /// profile delta when one exists, and sends both to matchNewUser.
    /// </summary>
    public void ListAwardRankUpdate(Constant.VoidObjectDelegate onRequestCallback)
    {
        RequestAwardRankUpdate request = new RequestAwardRankUpdate();
        request.matchQueryReq = new RequestAwardRankQuery();
        request.matchQueryReq.userId = null;
        request.matchQueryReq.wmChannel = (int.Parse(Payment.GetWMChannelID()));
        request.matchQueryReq.protocolVer = GameSettings.ProtocolVer;

        RequestUserUpdate userRequest = new RequestUserUpdate();
        bool user_info_changed = UserUpdateRequestHasChanged(userRequest);
        if (user_info_changed)
        {
            request.userUpdateReq = userRequest;
        }

        StartCoroutine(RequestServerEnumerator<ResponseAwardRankUpdate>(InterfaceEnum.matchNewUser, request, onRequestCallback));
    }

    /// <summary>
    /// Sends the contact details used to claim the award of the current match;
    /// AwardRankManager.CurrentEntity must already be set.
    /// </summary>
    public void UploadGetAwardInfo(Constant.VoidObjectDelegate onRequestCallback)
    {
        RequestGetAwardQuery request = new RequestGetAwardQuery();
        request.matchId = AwardRankManager.CurrentEntity.matchId;
        request.phoneNum = GameSettings.PhoneNumber;
        request.protocolVer = GameSettings.ProtocolVer;
        request.realName = GameSettings.RealName;
        request.userId = OnlineSettings.UserID;
        request.userName = GameSettings.HeroName;
        StartCoroutine(RequestServerEnumerator<ResponseQueryBase>(InterfaceEnum.getAward, request, onRequestCallback));
    }

    public void GetMatchStartInfo(Constant.VoidObjectDelegate onRequestCallback)
    {
        RequestAIInfoQuery request = new RequestAIInfoQuery();
        request.matchId = AwardRankManager.CurrentEntity.matchId;
        request.protocolVer = GameSettings.ProtocolVer;
        request.userId = OnlineSettings.UserID;
        StartCoroutine(RequestServerEnumerator<ResponseAIInfo>(InterfaceEnum.matchStart, request, onRequestCallback));
    }

    public void UploadMatchRecode(Constant.VoidObjectDelegate onRequestCallback, int n2oCount, int crashCount, float recode)
    {
        RequestUploadAwardRankRecode request = new RequestUploadAwardRankRecode();
        request.matchId = AwardRankManager.CurrentEntity.matchId;
        request.protocolVer = GameSettings.ProtocolVer;
        request.userId = OnlineSettings.UserID;
        request.carId = CarInfoManager.GetCurrentCarInfo().GID;
        request.carLevel = CarInfoManager.GetCurrentCarInfo().CurrentMaxSpeedLevel;
        request.carPaint = CarInfoManager.GetCurrentCarInfo().GetCurrentSelectedPaint().GID;
        request.crashCount = crashCount;
        // Race time is sent as whole hundredths. For example, 12.3456 rounds to 12.35, and times
        // 100 gives 1235.
        request.matchTime = (int)Math.Round(Math.Round(recode, 2) * 100);
        request.n2oCount = n2oCount;
        request.phoneNum = GameSettings.PhoneNumber;
        request.realName = GameSettings.RealName;
        request.userName = GameSettings.HeroName;

        StartCoroutine(RequestServerEnumerator<ResponseAwardRankRecode>(InterfaceEnum.matchFinish, request, onRequestCallback));
    }
    /// <summary>
    /// Posts the compressed replay at Playback.UploadPath as a multipart form field named by
    /// PLAYBACK_UPLOAD_FILE_HEAD. The match id, user id and the name given to UploadRecodeFile go
    /// in the query string.
    /// </summary>
    private System.Collections.IEnumerator doUpload()
    {
        System.IO.FileInfo fl = new System.IO.FileInfo(Playback.UploadPath);

        System.IO.Stream sw = fl.OpenRead();

        if (sw == null)
        {
            FireCallback(null, null, Error.RECODE_FILE_NO_EXIT);
            yield break;

        }

        // The whole file is read into memory with a single Read call.
        byte[] bytes = new byte[fl.Length];
        sw.Read(bytes, 0, bytes.Length);
        sw.Close();
        sw.Dispose();


        WWWForm newForm = new WWWForm();

        newForm.AddBinaryData(PLAYBACK_UPLOAD_FILE_HEAD, bytes);

        int? userId = OnlineSettings.UserID;
        int? matchId = AwardRankManager.CurrentEntity.matchId;


        // A null match id or user id formats as an empty value in the query string.
        string url = string.Format(POST_URL_RECODE, matchId, userId, fileName);

        WWW w = new WWW(url, newForm);



        // Polls once per frame until the transfer ends, then reports success or a network error
        // with a null request and response.
        while (!w.isDone)
        {
            yield return new WaitForEndOfFrame();
        }

        if (w.error != null)
        {
            FireCallback(null, null, Error.NETWORK_ERROR);
        }
        else
        {
            FireCallback(null, null, Error.SUCCESS);
        }
        yield return new WaitForEndOfFrame();
    }
    private string PLAYBACK_UPLOAD_FILE_NAME = "recode.z7";
    private string PLAYBACK_UPLOAD_FILE_HEAD = "recode";
    private static Constant.VoidObjectDelegate currentRequestCallback;

    private static Constant.VoidVoidDelegate queueCallback;
    /// <summary>
    /// Replay upload and download use plain HTTP on their own ports, separate from the JSON
    /// endpoint.
    /// </summary>
    private static string POST_URL_RECODE { get { return "http://" + SERVER_HOST + ":8666/D2-replay_fo/replay?matchId={0}&userId={1}&fileName={2}"; } }
    private static string GET_URL_RECODE { get { return "http://" + SERVER_HOST + ":8664/replay_fo/{0}/{1}"; } }
    
    String fileName;
    /// <summary>
    /// Stores the callback and file name first. It then LZMA-compresses the recorded replay at
    /// Playback.Filepath into Playback.UploadPath and starts the upload. A missing recording is
    /// reported at once as RECODE_FILE_NO_EXIT. Any earlier compressed file is deleted before
    /// compressing.
    /// </summary>
    public void UploadRecodeFile(Constant.VoidObjectDelegate onRequestCallback, String filename)
    {
        currentRequestCallback = onRequestCallback;
        this.fileName = filename;

        System.IO.FileInfo fl = new System.IO.FileInfo(Playback.Filepath);
        if (!fl.Exists)
        {
            FireCallback(null, null, Error.RECODE_FILE_NO_EXIT);
            return;
        }


        fl = new System.IO.FileInfo(Playback.UploadPath);
        if (fl.Exists)
        {
            fl.Delete();
        }

        CompressAndDecompress.CompressFileLZMA(Playback.Filepath, Playback.UploadPath);

        StartCoroutine(doUpload());

    }

    public void ListMatchRank(object request, Constant.VoidObjectDelegate onRequestCallback)
    {
        StartCoroutine(RequestServerEnumerator<ResponseAwarkRankQuery>(InterfaceEnum.matchRank, request, onRequestCallback));
    }

    /// <summary>
    /// Writes the downloaded compressed bytes to Playback.UploadPath. It then replaces the replay
    /// at Playback.Filepath with their LZMA-decompressed content and deletes the compressed copy.
    /// Returns false only if the file could not be created.
    /// </summary>
    private bool WriteReplayFile(byte[] data, int length)
    {
        System.IO.Stream sw = null;
        System.IO.FileInfo fl = new System.IO.FileInfo(Playback.UploadPath);
        if (fl.Exists)
        {
            fl.Delete();
        }

        sw = fl.Create();

        if (sw == null)
        {
            return false;
        }
        sw.Write(data, 0, length);
        sw.Flush();
        sw.Close();
        sw.Dispose();


        fl = new System.IO.FileInfo(Playback.Filepath);
        if (fl.Exists)
        {
            fl.Delete();
        }

        CompressAndDecompress.DecompressFileLZMA(Playback.UploadPath, Playback.Filepath);

        fl = new System.IO.FileInfo(Playback.UploadPath);
        if (fl.Exists)
        {
            fl.Delete();
        }



        return true;
    }

    /// <summary>
    /// Downloads a replay by match id and name, trying up to three times with three seconds between
    /// attempts. A transfer counts only when its size equals filesize. After the third attempt, a
    /// size mismatch reports SERVER_ERROR and a transport error reports NETWORK_ERROR.
    /// </summary>
    private System.Collections.IEnumerator doDownLoad(string name, int filesize, Constant.VoidObjectDelegate onRequestCallback)
    {
        currentRequestCallback = onRequestCallback;

        // Needs a current match with an id; reading Value on an empty int? throws.
        int matchId = AwardRankManager.CurrentEntity.matchId.Value;

        string url = string.Format(GET_URL_RECODE, matchId, name);

        Debug.Log("file url:" + url);

        for (int i = 0; i < 3; i++)
        {
            WWW www = new WWW(url);
            yield return www;
            if (www.error == null)
            {
                Debug.Log("error1 : " + www.size + "         " + (i + 1));

                if (www.size == filesize)
                {
                    bool w = WriteReplayFile(www.bytes, www.size);
                    if (w)
                    {
                        FireCallback(null, null, Error.SUCCESS);

                    }
                    else
                    {
                        FireCallback(null, null, Error.SERVER_ERROR);
                    }
                    yield break;
                }
                else if (i == 2)
                {
                    FireCallback(null, null, Error.SERVER_ERROR);
                }

                // Also reached after the last failed attempt, which then ends the loop.
                yield return new WaitForSeconds(3);
            }
            else
            {
                if (i == 2)
                {
                    FireCallback(null, null, Error.NETWORK_ERROR);
                }
                Debug.Log("error0 : " + www.error + "         " + (i + 1));

                yield return new WaitForSeconds(3);
            }
        }

    }
    public void GetReplayFile(string filename, int filesize, Constant.VoidObjectDelegate onRequestCallback)
    {
        StartCoroutine(doDownLoad(filename, filesize, onRequestCallback));                       
    }
    public void QuerySmsSupport(object request, Constant.VoidObjectDelegate onRequestCallback)
    {
        StartCoroutine(RequestServerEnumerator<ResponseSmsSupport>(InterfaceEnum.smsSupport, request, onRequestCallback));
    }

    /// <summary>
    /// Serializes the request with the shared JSON settings, posts it to SERVER_PRE plus the action
    /// name, and parses the body into TypeResponse. A parse failure reports SERVER_ERROR with a
    /// null response. A transport failure reports NETWORK_ERROR, so reply handlers must check for
    /// null.
    /// </summary>
    private System.Collections.IEnumerator RequestServerEnumerator<TypeResponse>(InterfaceEnum action, 
        object request, Constant.VoidObjectDelegate onRequestCallback)
    {
        // Overwrites any callback still pending from an earlier request.
        currentRequestCallback = onRequestCallback;

        string param = JSON.ToJSON(request, JSONParam);

        WWW www = new WWW(SERVER_PRE + action, Utils.ConvertString2Bytes(param, true));
        
        yield return www;
        
        if (www.error == null)
        {
            try
            {
                string message = Utils.ConvertBytes2String(www.bytes, true);
                TypeResponse response = JSON.ToObject<TypeResponse>(message, JSONParam);
                FireCallback(request, response, Error.SUCCESS);
            }
            catch (Exception e)
            {
                Debug.Log("JSON.ToObject Exception:" + e.Message);
                FireCallback(request, null, Error.SERVER_ERROR);
            }
        }
        else
        {
            Debug.Log("request User info fail : " + www.error);
            FireCallback(request, null, Error.NETWORK_ERROR);
        }
    }

    /// <summary>
    /// True from the start of a request until FireCallback consumes its callback.
    /// </summary>
    private bool HasUnfinishedRequest()
    {
        return currentRequestCallback != null;
    }

    /// <summary>
    /// Clears the pending callback before calling it, so the callback may start a new request; a
    /// queued action still runs afterwards in that case. When no callback is pending, nothing runs,
    /// including the queued action.
    /// </summary>
    private void FireCallback(object request, object response, Error errorCode)
    {
        if (currentRequestCallback != null)
        {
            Constant.VoidObjectDelegate callback = currentRequestCallback;
            currentRequestCallback = null;
            callback(request, response, (int)errorCode);

            if (queueCallback != null)
            {
                Constant.VoidVoidDelegate queued = queueCallback;
                queueCallback = null;
                queued();
            }
        }
    }

    /// <summary>
    /// Runs onFinishCallback at once when idle, or after the pending request's callback. Only one
    /// action is kept, so a second call while busy replaces the first.
    /// </summary>
    public void RequestQueue(Constant.VoidVoidDelegate onFinishCallback)
    {
        if (currentRequestCallback != null)
        {
            queueCallback = onFinishCallback;
        }
        else
        {
            onFinishCallback();
        }
    }

    /// <summary>
    /// Maps result codes to localized text; SUCCESS, RECODE_FILE_NO_EXIT and any unlisted value all
    /// get the unknown-error text.
    /// </summary>
    public string GetOnlineErrorMsg(int error)
    {
        string message = string.Empty;
        if (error == (int)OnlineController.Error.RESULT_ALREADY_AWARD)
        {
            message = i18n.GetString((int)DescriptionStringID.STR_ONLINE_ERROR_RESULT_ALREADY_AWARD);
        }
        else if (error == (int)OnlineController.Error.RESULT_NO_MATCH)
        {
            message = i18n.GetString((int)DescriptionStringID.STR_ONLINE_ERROR_RESULT_NO_MATCH);
        }
        else if (error == (int)OnlineController.Error.RESULT_MATCH_FINISHED)
        {
            message = i18n.GetString((int)DescriptionStringID.STR_ONLINE_ERROR_RESULT_MATCH_FINISHED);
        }
        else if (error == (int)OnlineController.Error.RESULT_INVALID_MATCHID)
        {
            message = i18n.GetString((int)DescriptionStringID.STR_ONLINE_ERROR_RESULT_INVALID_MATCHID);
        }
        else if (error == (int)OnlineController.Error.RESULT_INVALID_USERID)
        {
            message = i18n.GetString((int)DescriptionStringID.STR_ONLINE_ERROR_RESULT_INVALID_USERID);
        }
        else if (error == (int)OnlineController.Error.RESULT_BLACK)
        {
            message = i18n.GetString((int)DescriptionStringID.STR_ONLINE_ERROR_RESULT_BLACK);
        }
        else if (error == (int)OnlineController.Error.SERVER_ERROR)
        {
            message = i18n.GetString((int)DescriptionStringID.STR_ONLINE_ERROR_SERVICE_ERROR);
        }
        else if (error == (int)OnlineController.Error.NETWORK_ERROR)
        {
            message = i18n.GetString((int)DescriptionStringID.STR_ONLINE_ERROR_NETWORK_ERROR);
        }
        else if (error == (int)OnlineController.Error.COIN_LACK_ERROR)
        {
            message = i18n.GetString((int)DescriptionStringID.STR_ONLINE_ERROR_COIN_LACK_ERROR);
        }
        else
        {
            message = i18n.GetString((int)DescriptionStringID.STR_ONLINE_ERROR_UNKNOWN_ERROR);
        }
        return message;

    }

    /// <summary>
    /// Only server and network errors get their own title; every other code shares the generic one.
    /// </summary>
    public string GetOnlineErrorTitle(int error)
    {
        string message = string.Empty;
        if (error == (int)OnlineController.Error.SERVER_ERROR)
        {
            message = i18n.GetString((int)(DescriptionStringID.STR_POPUP_TITLE_SERVER_ERROR));
        }
        else if (error == (int)OnlineController.Error.NETWORK_ERROR)
        {
            message = i18n.GetString((int)(DescriptionStringID.STR_POPUP_TITLE_NETWORK_ERROR));
        }
        else
        {
            message = i18n.GetString((int)(DescriptionStringID.STR_POPUP_TITLE_ERROR));
        }
        return message;
    }
    /// <summary>
    /// Only server and network errors keep confirm, as a dialog offering both buttons. For any
    /// other code, confirm is dropped and a single alert is shown with cancel wired to both of its
    /// handlers. Either popup is put at depth 3. The alert path needs an AbstractController on
    /// parent.
    /// </summary>
    public void ShowErrorMessage(int error, GameObject parent, UIEventListener.VoidDelegate confirm, UIEventListener.VoidDelegate cancel)
    {
        string message = "Retry?";
        string title = "Error";
        message = OnlineController.Instance.GetOnlineErrorMsg(error);
        title = OnlineController.Instance.GetOnlineErrorTitle(error);

        if (error != (int)OnlineController.Error.SERVER_ERROR && error != (int)OnlineController.Error.NETWORK_ERROR)
        {
            confirm = null;
        }
        if (confirm == null)
        {

            AbstractController abstractController = parent.gameObject.GetComponent<AbstractController>();
            AbstractController alert = ComponentConstant.CreateAlert(null, abstractController, title, message, cancel, cancel);

            UIPanel panel = alert.GetComponent<UIPanel>();
            panel.depth = 3;
        }
        else
        {
            DialogCommonController dialog = null;

            dialog = ComponentConstant.CreateDialog(null, parent, null, title, message, confirm, cancel);
            dialog.SetDepth(3);
        }
    }
}
