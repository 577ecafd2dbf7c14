public class ResponseAwardRankUpdate :ResponseQueryBase
{
	/// <summary>
	/// userUpdateRsp
	/// </summary>
	public ResponseUserUpdate userUpdateRsp
	{
		get;
		set;
	}

	/// <summary>
	/// matchQueryRsp
	/// </summary>
	public ResponseAwardRank matchQueryRsp
	{
		get;
		set;
	}
}
