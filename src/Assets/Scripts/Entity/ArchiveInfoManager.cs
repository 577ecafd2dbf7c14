using UnityEngine;

/// <summary>
/// 称号管理: 技巧值与考试
/// </summary>
public class ArchiveInfoManager
{
    private const string SKILL_POINT = "ArchiveSkillPoint";

    public static int SkillPoint
    {
        get { return PlayerPrefs.GetInt(SKILL_POINT, 0); }
    }

    /// <summary>
    /// 通过的考试数
    /// </summary>
    public static int PassCount
    {
        get
        {
            int count = 0;
            for (int i = 0; i < ArchiveInfoData.datas.Length; i++)
            {
                if (ArchiveInfoData.datas[i].IsObtainedByExam)
                {
                    count++;
                }
            }
            return count;
        }
    }

    public static void AddSkillPoint(int count)
    {
        PlayerPrefs.SetInt(SKILL_POINT, SkillPoint + count);
    }

    /// <summary>
    /// 当前称号: 技巧值达到的与考试获得的取高者
    /// </summary>
    public static ArchiveInfo GetCurrentArchivement()
    {
        ArchiveInfo current = GetArchivementBySkillPoint(SkillPoint);
        for (int i = current.Id + 1; i < ArchiveInfoData.datas.Length; i++)
        {
            if (ArchiveInfoData.datas[i].IsObtainedByExam)
            {
                current = ArchiveInfoData.datas[i];
            }
        }
        return current;
    }

    public static ArchiveInfo GetArchivementBySkillPoint(int skillPoint)
    {
        ArchiveInfo archive = ArchiveInfoData.datas[0];
        for (int i = 1; i < ArchiveInfoData.datas.Length; i++)
        {
            if (skillPoint >= ArchiveInfoData.datas[i].SkillPoint)
            {
                archive = ArchiveInfoData.datas[i];
            }
        }
        return archive;
    }

    /// <summary>
    /// 奖励赛的条件可高于最高称号, 取最高称号
    /// </summary>
    public static ArchiveInfo GetArchivementById(int id)
    {
        if (id >= ArchiveInfoData.datas.Length)
        {
            id = ArchiveInfoData.datas.Length - 1;
        }
        return ArchiveInfoData.datas[id];
    }
}
