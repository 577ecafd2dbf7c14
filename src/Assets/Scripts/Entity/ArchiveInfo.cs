using UnityEngine;

/// <summary>
/// 称号(段位)信息
/// </summary>
public class ArchiveInfo
{
    private const string ARCHIVE_OBTAINED_BY_EXAM = "ArchiveObtainedByExam";

    private int mId;
    private int mGID;
    private int mNameStringId;
    private string mIcon;
    private string mIconLarge;
    private string mIconForeground;
    private int mSkillPoint;
    private int mN2OAddon;

    public ArchiveInfo(int id, int gid, int nameStringId, string icon, string iconLarge, string iconForeground, int skillPoint, int n2oAddon)
    {
        mId = id;
        mGID = gid;
        mNameStringId = nameStringId;
        mIcon = icon;
        mIconLarge = iconLarge;
        mIconForeground = iconForeground;
        mSkillPoint = skillPoint;
        mN2OAddon = n2oAddon;
    }

    public int Id
    {
        get { return mId; }
    }

    public int GID
    {
        get { return mGID; }
    }

    public string ArchiveName
    {
        get { return i18n.GetString(mNameStringId); }
    }

    public string Icon
    {
        get { return mIcon; }
    }

    public string IconLarge
    {
        get { return mIconLarge; }
    }

    public string IconForeground
    {
        get { return mIconForeground; }
    }

    /// <summary>
    /// 达到此称号所需技巧值
    /// </summary>
    public int SkillPoint
    {
        get { return mSkillPoint; }
    }

    /// <summary>
    /// 此称号增加的氮气
    /// </summary>
    public int N2OAddon
    {
        get { return mN2OAddon; }
    }

    /// <summary>
    /// 是否通过考试获得
    /// </summary>
    public bool IsObtainedByExam
    {
        get { return PlayerPrefs.GetInt(ARCHIVE_OBTAINED_BY_EXAM + mId, 0) == 1; }
    }

    public void ObtainByExam()
    {
        PlayerPrefs.SetInt(ARCHIVE_OBTAINED_BY_EXAM + mId, 1);
    }
}
