public class ResponseQueryBase {

	/// <summary>
	/// status
	/// </summary>
	public int? status
	{
		get;
		set;
	}

	/// <summary>
	/// myPosition
	/// </summary>
	public int? myPosition
	{
		get;
		set;
	}

	/// <summary>
	/// totalCount
	/// </summary>
	public int? totalCount
	{
		get;
		set;
	}

	/// <summary>
	/// pageOffset
	/// </summary>
	public int? pageOffset
	{
		get;
		set;
	}
}
