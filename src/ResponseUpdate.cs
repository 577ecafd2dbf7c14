public class ResponseUpdate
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
    /// user
    /// </summary>
    public ResponseUserUpdate user
    {
        get;
        set;
    }

    /// <summary>
    /// records
    /// </summary>
    public ResponseRecordUpdate[] records
    {
        get;
        set;
    }
}
