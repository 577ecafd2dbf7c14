public class ResponseUserUpdate {

	/// <summary>
    /// 请求状态
    /// </summary>
    public int? status
    {
        get;
        set;
    }

	/// <summary>
	/// userId
	/// </summary>
	public int? userId
	{
		get;
		set;
	}
}
