/*
 * Feeds a paged user table. GetRequest fills one reused query object with the page settings and
 * the current user, and CallServer sends it through OnlineController. GetRecordCount and
 * GetRowData then read the reply from the inherited response field. SetRowData writes six columns
 * into the shared rowData buffer, one for each of the six header ids.
 */
using UnityEngine;

public class SkillDataProvider : TableDataProvider
{
    public UIAtlas atlasAvatar;
    public UIAtlas atlasBarge;
    public UIAtlas atlasIcons;

    private RequestUserQuery request = new RequestUserQuery();

    public SkillDataProvider()
    {
    }

    protected override int[] GetHeaderStrings()
    {
        return new int[] { 295, 296, 297, 298, 299, 300 };
    }

    protected override RequestQueryBase GetRequest()
    {
        if (request == null) request = new RequestUserQuery();

        request.pageSize = 8;
        request.queryType = 1;
        request.userId = OnlineSettings.UserID;

        return request;
    }

    public override CellData[] GetRowData(int row)
    {
        ResponseUserQuery rs = (ResponseUserQuery)response;
        // row counts across all pages, but userList holds only the loaded page, so the page offset
        // is subtracted first. For example, row 10 with pageOffset 8 reads userList[2].
        EntityUserInfo userInfo = rs.userList[row - response.pageOffset.Value];
        return SetRowData(row, userInfo);
    }

    public override int GetRecordCount()
    {
        ResponseUserQuery rs = (ResponseUserQuery)response;
        if (rs != null && rs.userList != null)
        {
            return rs.userList.Count;
        }
        return 0;
    }

    public CellData[] SetRowData(int row, EntityUserInfo userInfo)
    {
        // Ranks are shown starting at 1, not 0.
        SetColData(0, row + 1);
        SetColData(1, atlasAvatar, "Avatar_" + userInfo.icon, userInfo.name);
        ArchiveInfo info = ArchiveInfoManager.GetArchivementBySkillPoint(userInfo.skill.Value);
        SetColData(2, atlasBarge, info.Icon, info.ArchiveName);
        SetColData(3, userInfo.skill);
        SetColData(4, atlasIcons, "IconStarSelected", userInfo.star);
        SetColData(5, userInfo.exam);

        return rowData;
    }

    protected override void CallServer(object request, Constant.VoidObjectDelegate callback)
    {
        OnlineController.Instance.ListUsers(request, callback);
    }
}
