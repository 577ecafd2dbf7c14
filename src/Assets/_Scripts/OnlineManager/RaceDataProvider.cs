/*
 * Supplies rows for a table of level records. It builds a paged record query for levelId and an
 * optional carId, and sends it through OnlineController.ListRecords. Each returned EntityRecord
 * becomes seven cells.
 */
using UnityEngine;

public class RaceDataProvider : TableDataProvider
{
    public int levelId;
    public int? carId;

    public UIAtlas atlasAvatar;
    public UIAtlas atlasBarge;
    public UIAtlas atlasIcons;

    private RequestRecordQuery request;

    public RaceDataProvider() {
    }

    protected override int[] GetHeaderStrings() 
    {
        // Seven header string ids, one for each column 0 to 6 that SetRowData fills.
        return new int[]{ 295, 296, 297, 307, 308, 309, 310 };
    }
    
    protected override RequestQueryBase GetRequest()
    {
        // One request object is reused and refreshed on every call, so changes to levelId or carId
        // apply to the next query.
        if(request == null) request = new RequestRecordQuery();
        request.carId = carId;
        request.levelId = levelId;
        request.pageSize = 8;
        request.userId = OnlineSettings.UserID;
        return request;
    }

    public override CellData[] GetRowData(int row)
    {
        ResponseRecordQuery rs = (ResponseRecordQuery)response;
        // row is a table-wide index while the response holds one page; with pageOffset 8, row 10
        // reads recordList[2].
        EntityRecord record = rs.recordList[row - response.pageOffset.Value];
        return SetRowData(row, record);
    }

    public override int GetRecordCount()
    {
        ResponseRecordQuery rs = (ResponseRecordQuery)response;
        if (rs != null && rs.recordList != null)
        {
            return rs.recordList.Count;
        }
        return 0;
    }

    public CellData[] SetRowData(int row, EntityRecord record)
    {
        // The rank column shows row + 1. skill, t and cid must be present because their Value is
        // read.
        SetColData(0, row + 1);
        SetColData(1, atlasAvatar, "Avatar_" + record.icon, record.name);
        ArchiveInfo info = ArchiveInfoManager.GetArchivementBySkillPoint(record.skill.Value);
        SetColData(2, atlasBarge, info.Icon, info.ArchiveName);
        // Times are stored in hundredths, so 1235 becomes 12.35 before formatting.
        SetColData(3, Utils.ConvertTime2String(record.t.Value / 100.0f));
        CarInfo car = CarInfoManager.GetCarInfoByGID(record.cid.Value);
        SetColData(4, car.CarName);
        SetColData(5, atlasIcons, "IconN2O", record.n2o);
        SetColData(6, record.crash);
        
        return rowData;
    }

    protected override void CallServer(object request, Constant.VoidObjectDelegate callback)
    {
        OnlineController.Instance.ListRecords(request, callback);
    }
}
