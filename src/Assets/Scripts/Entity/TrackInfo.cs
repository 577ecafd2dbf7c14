/// <summary>
/// 赛道信息
/// </summary>
public class TrackInfo
{
    private int mId;
    private int mGID;
    private int mNameStringId;
    private string mTrackPic;

    /// <summary>
    /// id is the local TRACK_ constant. gid is the value that award rank entries send as trackId.
    /// </summary>
    public TrackInfo(int id, int gid, int nameStringId, string trackPic)
    {
        mId = id;
        mGID = gid;
        mNameStringId = nameStringId;
        mTrackPic = trackPic;
    }

    public int Id
    {
        get { return mId; }
    }

    public int GID
    {
        get { return mGID; }
    }

    public string TrackName
    {
        // Looked up through i18n on every read, so the name follows the current language.
        get { return i18n.GetString(mNameStringId); }
    }

    public string TrackPic
    {
        get { return mTrackPic; }
    }
}
