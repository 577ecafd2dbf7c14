/// <summary>
/// 称号数据: 称号N由技巧值或考试L-N获得, 解锁章节N
/// </summary>
public class ArchiveInfoData
{
    public static readonly ArchiveInfo[] datas = new ArchiveInfo[]
    {
        /*              gid  名字  图标          大图标           前景图标          技巧值 氮气*/
        new ArchiveInfo(0, 50001, 770, "IconArchive0", "BargeLarge0", "BargeForeground0",    0, 0),
        new ArchiveInfo(1, 50002, 771, "IconArchive1", "BargeLarge1", "BargeForeground1",   72, 1),
        new ArchiveInfo(2, 50003, 772, "IconArchive2", "BargeLarge2", "BargeForeground2",  216, 1),
        new ArchiveInfo(3, 50004, 773, "IconArchive3", "BargeLarge3", "BargeForeground3",  432, 2),
        new ArchiveInfo(4, 50005, 774, "IconArchive4", "BargeLarge4", "BargeForeground4",  720, 2),
        new ArchiveInfo(5, 50006, 775, "IconArchive5", "BargeLarge5", "BargeForeground5", 1080, 3),
        new ArchiveInfo(6, 50007, 776, "IconArchive6", "BargeLarge6", "BargeForeground6", 1512, 3),
        new ArchiveInfo(7, 50008, 777, "IconArchive7", "BargeLarge7", "BargeForeground7", 2016, 4),
        new ArchiveInfo(8, 50009, 778, "IconArchive8", "BargeLarge8", "BargeForeground8", 2592, 4),
        new ArchiveInfo(9, 50010, 779, "IconArchive9", "BargeLarge9", "BargeForeground9", 3240, 5),
    };
}
