/// <summary>
/// 关卡用车限制信息
/// </summary>
public class LimitInfo
{
    private int mId;
    private int mGID;
    private int mHintStringId;

    public LimitInfo(int id, int gid, int hintStringId)
    {
        mId = id;
        mGID = gid;
        mHintStringId = hintStringId;
    }

    public int Id
    {
        get { return mId; }
    }

    public int GID
    {
        get { return mGID; }
    }

    public string Hint
    {
        get { return i18n.GetString(mHintStringId); }
    }
}
