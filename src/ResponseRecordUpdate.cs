/// <summary>
/// 一个记录对象的更新请求
/// </summary>
public class ResponseRecordUpdate
{
    /// <summary>
    /// 请求状态
    /// </summary>
    public int? status
    {
        get;
		set;
    }

    /// <summary>
    /// 由Mobile服务器分配的记录ID
    /// </summary>
    public int? raceId
    {
		get;
		set;
    }
}
