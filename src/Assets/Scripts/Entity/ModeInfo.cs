/// <summary>
/// 比赛模式信息
/// </summary>
public class ModeInfo
{
    private int mId;
    private int mNameStringId;
    private int mDescStringId;

    public ModeInfo(int id, int nameStringId, int descStringId)
    {
        mId = id;
        mNameStringId = nameStringId;
        mDescStringId = descStringId;
    }

    public int Id
    {
        get { return mId; }
    }

    public string ModeName
    {
        get { return i18n.GetString(mNameStringId); }
    }

    public string Desc
    {
        get { return i18n.GetString(mDescStringId); }
    }
}
