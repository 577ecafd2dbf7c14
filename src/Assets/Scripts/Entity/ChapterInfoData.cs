/// <summary>
/// 章节数据: 0..8 普通章节, 9 考试章节(L)
/// </summary>
public class ChapterInfoData
{
    public const int CHAPTER_EXAM = 9;

    public static readonly ChapterInfo[] datas = new ChapterInfo[]
    {
        /*                 名字 描述 解锁商品*/
        new ChapterInfo(0, 750, 760, 38),
        new ChapterInfo(1, 751, 761, 39),
        new ChapterInfo(2, 752, 762, 40),
        new ChapterInfo(3, 753, 763, 41),
        new ChapterInfo(4, 754, 764, 42),
        new ChapterInfo(5, 755, 765, 43),
        new ChapterInfo(6, 756, 766, 44),
        new ChapterInfo(7, 757, 767, 45),
        new ChapterInfo(8, 758, 768, 46),
        new ChapterInfo(CHAPTER_EXAM, 759, 769, 47),
    };
}
