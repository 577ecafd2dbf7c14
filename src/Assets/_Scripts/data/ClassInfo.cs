/// <summary>
/// 车型类型数据类
/// </summary>

public class ClassInfo
{
    private int mId; //Id
	public int Id
	{
		get { return mId; }
	}
	private int mGID; //Id
	public int GID
	{
		get { return mGID; }
	}
    private string mClassType; //车型英文名
    public string ClassTypeName
    {
        get { return mClassType; }
    }
	
	/// <summary>
	/// Sets all three fields; none of the properties has a setter, so an instance cannot change
	/// after construction.
	/// </summary>
	public ClassInfo(int id, int gid, string classType)
	{
        mId = id;
		mGID = gid;
	    // classType is stored exactly as passed, including null or an empty string.
	    mClassType = classType;
	}
}
