/*
 * Supplies a paged match-ranking table. GetRequest builds the query for the current match and
 * user, and CallServer sends it through OnlineController. The reply, cast to
 * ResponseAwarkRankQuery, then feeds GetRecordCount, GetRowData and NeedClick. Each row fills
 * eight columns whose order matches the eight header entries.
 */
using System;
using UnityEngine;

public class MatchDataProvider : TableDataProvider
{
    public UIAtlas atlasAvatar;
    public UIAtlas atlasBarge;
    public UIAtlas atlasIcons;
    public UIAtlas atlasMatch;

	/// <summary>
	/// Created on the first GetRequest call and reused afterwards; its fields are overwritten on
	/// every call.
	/// </summary>
	private RequestMatchRank request;

	public ResponseAwarkRankQuery GetResponse()
	{
		return (ResponseAwarkRankQuery)response;
	}

	protected override int[] GetHeaderStrings ()
	{				
		return new int[8] {295, 296, 297, 307, 308, 309, 310, 43};
	}

    protected override RequestQueryBase GetRequest()
    {
        if (request == null)
        {
            request = new RequestMatchRank();
        }

		// Refreshed on each call so a reused request always targets the current match and user.
		request.matchId = AwardRankManager.CurrentEntity.matchId;
		request.protocolVer = GameSettings.ProtocolVer;
		request.userId = OnlineSettings.UserID;

        return request;
    }

    public override void DelClick(GameObject go)
    {
        ShowWaiting(true);
        base.DelClick(go);
    }

    public override bool NeedClick(int index)
    {
		ResponseAwarkRankQuery rsp = GetResponse ();

		// A missing reply, missing list or out-of-range index gives false; only a record with a
		// non-empty replayFile is clickable.
		if (rsp != null && rsp.rankList != null && index >= 0 && index < rsp.rankList.Count) {
			if(!string.IsNullOrEmpty(rsp.rankList[index].replayFile))
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		return false;
    }

	/// <summary>
	/// 获取一个行的数据
	/// </summary>
	/// <returns>
	/// The row data.
	/// </returns>
	/// <param name='row'>
	/// Row.
	/// </param>
	public override CellData[] GetRowData (int row)
	{
		ResponseAwarkRankQuery rsp = (ResponseAwarkRankQuery)response;
		
		// Row numbers are absolute, so the page start is subtracted: row 25 with pageOffset 20
		// reads rankList[5].
		EntityAwardRankItem record = rsp.rankList [row-rsp.pageOffset.Value];
		return SetRowData (row, record);
	}

	public override int GetRecordCount() {
		ResponseAwarkRankQuery rsp = (ResponseAwarkRankQuery)response;
		if (rsp != null && rsp.rankList != null) {
			// Counts only the entries in the current reply, not totalCount.
			return rsp.rankList.Count;
		}

		return 0;
	}

	/// <summary>
	/// Column 0 shows a one-based rank, so row 0 displays 1. Column 3 divides matchTime by 100
	/// before formatting, so 12345 becomes 123.45. The filled rowData array is returned.
	/// </summary>
	public CellData[] SetRowData(int row,  EntityAwardRankItem record)
    {    
		// 名次
		SetColData(0, row + 1);

        // 用户信息
        SetColData(1, atlasAvatar, "Avatar_" + record.userIcon, record.userName);

		ArchiveInfo archiveInfo = ArchiveInfoManager.GetArchivementBySkillPoint(record.skillPoint.Value);
		SetColData(2, archiveInfo.ArchiveName);

        // 成绩
		SetColData(3, Utils.ConvertTime2String(record.matchTime.Value / 100.0F));

        // 赛车
		CarInfo carInfo = CarInfoManager.GetCarInfoByGID(record.carId.Value);
		SetColData(4, carInfo.CarName);

        // 氮气
		SetColData(5, atlasIcons, "IconN2O", record.n2oCount);

        // 碰撞
		SetColData(6, record.crashCount);

        // 回放
        SetColData(7, atlasMatch, "btn_replay", string.Empty);

		return rowData;
    }

    protected override void CallServer(object request, Constant.VoidObjectDelegate callback)
    {
        OnlineController.Instance.ListMatchRank(request, callback);
    }
}
