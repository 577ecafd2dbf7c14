/// <summary>
/// 赛道数据
/// </summary>
public class TrackInfoData
{
    public const int TRACK_CITY = 0;
    public const int TRACK_DESERT = 1;
    public const int TRACK_COAST = 2;
    public const int TRACK_MOUNTAIN = 3;
    public const int TRACK_HARBOR = 4;
    public const int TRACK_AIRPORT = 5;

    /// <summary>
    /// Row index equals the TRACK_ constant. EntityAwardRank.GetTrackInfo searches the gid column,
    /// so gids must stay unique; the first match wins.
    /// </summary>
    public static readonly TrackInfo[] datas = new TrackInfo[]
    {
        /*                           gid  名字  图片*/
        new TrackInfo(TRACK_CITY,     21001, 720, "Track01"),
        new TrackInfo(TRACK_DESERT,   21002, 721, "Track02"),
        new TrackInfo(TRACK_COAST,    21003, 722, "Track03"),
        new TrackInfo(TRACK_MOUNTAIN, 21004, 723, "Track04"),
        new TrackInfo(TRACK_HARBOR,   21005, 724, "Track05"),
        new TrackInfo(TRACK_AIRPORT,  21006, 725, "Track06"),
    };
}
