/// <summary>
/// 关卡对手: 普通赛5名, 对决赛和考试3名; 车随章节变强
/// </summary>
public class AIInfoManager
{
    private static readonly string[] AI_NAMES = { "Jack", "Lucy", "Tony", "Mia", "Leo" };

    /// <summary>
    /// levelId indexes LevelInfoData.datas directly, so it must be a valid row.
    /// </summary>
    public static AIInfo[] GetAIInfosByLevelId(int levelId)
    {
        LevelInfo level = LevelInfoData.datas[levelId];
        int count = 5;
        if (level.ChapterId == ChapterInfoData.CHAPTER_EXAM || level.RaceType.Id == ModeInfoData.MODE_DUEL)
        {
            count = 3;
        }
        // Exam levels use their offset from EXAM_FIRST_ID as the chapter, so each later exam gets
        // higher car ids.
        int chapter = level.ChapterId == ChapterInfoData.CHAPTER_EXAM ? levelId - LevelInfoData.EXAM_FIRST_ID : level.ChapterId;
        AIInfo[] infos = new AIInfo[count];
        for (int i = 0; i < count; i++)
        {
            // Two ids per chapter step, cycling through three cars: chapter 2 with five opponents
            // gives cars 4, 5, 6, 4, 5.
            int carId = chapter * 2 + i % 3;
            if (carId >= CarInfoData._ID_MAX)
            {
                carId = CarInfoData._ID_MAX - 1;
            }
            // count is never more than five, so AI_NAMES[i] stays in range.
            infos[i] = new AIInfo(AI_NAMES[i], carId);
        }
        return infos;
    }
}
