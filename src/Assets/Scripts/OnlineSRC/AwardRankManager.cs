using System.Collections.Generic;

// 奖励赛列表、当前赛事和当前赛事的AI对手
public class AwardRankManager
{
    /// <summary>
    /// Created lazily on first access. currentAIInfo is static and survives list reloads.
    /// </summary>
    private static AwardRankManager instance;
    private static ResponseAIInfo currentAIInfo;

    private List<EntityAwardRank> matchList = new List<EntityAwardRank>();
    private int currentItem;
    private Constant.VoidObjectDelegate listCallback;
    private Constant.VoidObjectDelegate aiCallback;

    public static AwardRankManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new AwardRankManager();
            }
            return instance;
        }
    }

    public static EntityAwardRank CurrentEntity
    {
        // null when the list is empty or currentItem is out of range, for example before the first
        // load.
        get { return Instance.GetEntityAwardRank(Instance.currentItem); }
    }

    public static ResponseAIInfo CurrentAIInfo
    {
        get { return currentAIInfo; }
    }

    public int CurrentItem
    {
        get { return currentItem; }
        set { currentItem = value; }
    }

    public int Count
    {
        get { return matchList.Count; }
    }

    public EntityAwardRank GetEntityAwardRank(int index)
    {
        if (index < 0 || index >= matchList.Count)
        {
            return null;
        }
        return matchList[index];
    }

    /// <summary>
    /// 向服务器请求赛事列表（新用户同时上传用户信息），callback(request, response, error)
    /// </summary>
    public void LoadAwardRankList(Constant.VoidObjectDelegate callback)
    {
        // Only one pending callback is kept; a second call before the reply replaces the first.
        listCallback = callback;
        // Without a user id, the list request also uploads user info.
        if (OnlineSettings.UserID == null)
        {
            OnlineController.Instance.ListAwardRankUpdate(OnListUpdateCallback);
        }
        else
        {
            OnlineController.Instance.ListAwardRank(OnListCallback);
        }
    }

    private void OnListUpdateCallback(object req, object res, int error)
    {
        ResponseAwardRankUpdate response = res as ResponseAwardRankUpdate;
        if (response != null && response.userUpdateRsp != null)
        {
            OnlineController.Instance.OnUpdateUserInfoCallback(((RequestAwardRankUpdate)req).userUpdateReq, response.userUpdateRsp);
        }
        // Passes on the inner list reply, or null when the combined reply is missing.
        OnListCallback(req, response == null ? null : response.matchQueryRsp, error);
    }

    private void OnListCallback(object req, object res, int error)
    {
        ResponseAwardRank response = res as ResponseAwardRank;
        // On failure the previous list and selection stay; the callback still runs with the reply
        // as received.
        if (error == (int)OnlineController.Error.SUCCESS && response.status == 0)
        {
            matchList = response.matchList;
            for (int i = 0; i < matchList.Count; i++)
            {
                matchList[i].SortAwardList();
            }
            // Keeps currentItem valid when the new list is shorter.
            if (currentItem >= matchList.Count)
            {
                currentItem = 0;
            }
        }
        listCallback(req, res, error);
    }

    /// <summary>
    /// 开始当前赛事：向服务器请求AI对手
    /// </summary>
    public void LoadAIInfo(Constant.VoidObjectDelegate callback)
    {
        aiCallback = callback;
        OnlineController.Instance.GetMatchStartInfo(OnAIInfoCallback);
    }

    private void OnAIInfoCallback(object req, object res, int error)
    {
        ResponseAIInfo response = res as ResponseAIInfo;
        if (error == (int)OnlineController.Error.SUCCESS && response.status == 0)
        {
            // On failure the previous match's AI info is kept.
            currentAIInfo = response;
        }
        aiCallback(req, res, error);
    }
}
