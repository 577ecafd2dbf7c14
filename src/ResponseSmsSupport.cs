/// <summary>
/// Holds a nullable request status and a support flag that defaults to false.
/// </summary>
public class ResponseSmsSupport {

	/// <summary>
    /// 请求状态
    /// </summary>
    public int? status
    {
        get;
        set;
    }

	public bool support
	{
		get;
		set;
	}
}
