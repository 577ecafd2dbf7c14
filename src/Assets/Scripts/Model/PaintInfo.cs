/// <summary>
/// 涂装信息: 每车第0个涂装免费, 其余购买"解锁全部涂装"后可用
/// </summary>
public class PaintInfo
{
    private int mId;
    private int mGID;

    /// <summary>
    /// id is the paint's position within its car, from 0 to 3.
    /// </summary>
    public PaintInfo(int id, int gid)
    {
        mId = id;
        mGID = gid;
    }

    /// <summary>
    /// 车内涂装序号
    /// </summary>
    public int Id
    {
        get { return mId; }
    }

    public int GID
    {
        get { return mGID; }
    }

    /// <summary>
    /// Paint 0 never locks; all the others unlock together through one stored flag.
    /// </summary>
    public bool IsLocked
    {
        get { return mId != 0 && !PaintInfoManager.IsAllPaintUnlocked(); }
    }
}
