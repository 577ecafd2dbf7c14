/// <summary>
/// 商店信息数据 (Id == 下标, 价格: RMB以分计, 金币以个计)
/// </summary>
public class ShopInfoData
{
    /// <summary>
    /// Index of the row with gid 40053, which its note marks as unlocking every paint. Each row's
    /// Id equals its position, so datas[SHOP_PAINT_ALL] reaches that row directly. That row has
    /// pricing 1 and price 50000, which by the class summary is 50000 coins. Inserting or removing
    /// a row before it means changing this constant.
    /// </summary>
    public const int SHOP_PAINT_ALL = 52;

    /// <summary>
    /// Rows are in Id order, ids 0 to 84, and each Id equals its array index, so code can index the
    /// array by Id. Inserting a row anywhere but the end breaks that unless every later Id and
    /// SHOP_PAINT_ALL are renumbered. The price column is read by the pricing column: pricing 0
    /// gives fen, so row 0's 200 is 2.00 yuan, and pricing 1 gives coins, as in row 6's 5000. Null
    /// marks an unused column, such as no discount or no second or third goods. GetSuitedShopInfo
    /// scans rows in this order.
    /// </summary>
    public static readonly ShopInfo[] datas = new ShopInfo[]
    {
        /*           id   gid   名字  商店类型      平台  多次 计价 价格    折扣 货物1  数量1  货物2 数量2 货物3 数量3 描述     图片    提示 成功提示*/
        new ShopInfo( 0, 40001, 700, "SHOP_COIN", "ALL", 1, 0,    200,  null, 1,  20000, null, null, null, null, 700, "PIC_NA", 702, 702),
        new ShopInfo( 1, 40002, 700, "SHOP_COIN", "ALL", 1, 0,    600,  null, 1,  66000, null, null, null, null, 700, "PIC_NA", 702, 702),
        new ShopInfo( 2, 40003, 703, "SHOP_ITEM", "ALL", 0, 0,    499,  null, 1, 500000, null, null, null, null, 703, "PIC_NA", 702, 702), // 去广告
        new ShopInfo( 3, 40004, 701, "SHOP_N2O", "ALL", 1, 0,    200,  null, 3,     10, null, null, null, null, 701, "PIC_NA", 702, 702),
        new ShopInfo( 4, 40005, 700, "SHOP_COIN", "ALL", 1, 0,   1000,    9f, 1, 120000, null, null, null, null, 700, "PIC_NA", 702, 702),
        new ShopInfo( 5, 40006, 701, "SHOP_N2O", "ALL", 1, 0,    600,  null, 3,     35, null, null, null, null, 701, "PIC_NA", 702, 702),
        new ShopInfo( 6, 40007, 705, "SHOP_ITEM", "ALL", 0, 1,   5000,  null, 2,      0, null, null, null, null, 705, "PIC_NA", 706, 706), // 购买车 0
        new ShopInfo( 7, 40008, 705, "SHOP_ITEM", "ALL", 0, 1,  15000,  null, 2,      1, null, null, null, null, 705, "PIC_NA", 706, 706),
        new ShopInfo( 8, 40009, 705, "SHOP_ITEM", "ALL", 0, 1,  25000,  null, 2,      2, null, null, null, null, 705, "PIC_NA", 706, 706),
        new ShopInfo( 9, 40010, 705, "SHOP_ITEM", "ALL", 0, 1,  40000,  null, 2,      3, null, null, null, null, 705, "PIC_NA", 706, 706),
        new ShopInfo(10, 40011, 705, "SHOP_ITEM", "ALL", 0, 1,  55000,  null, 2,      4, null, null, null, null, 705, "PIC_NA", 706, 706),
        new ShopInfo(11, 40012, 705, "SHOP_ITEM", "ALL", 0, 1,  70000,  null, 2,      5, null, null, null, null, 705, "PIC_NA", 706, 706),
        new ShopInfo(12, 40013, 705, "SHOP_ITEM", "ALL", 0, 1,  90000,  null, 2,      6, null, null, null, null, 705, "PIC_NA", 706, 706),
        new ShopInfo(13, 40014, 705, "SHOP_ITEM", "ALL", 0, 1, 110000,  null, 2,      7, null, null, null, null, 705, "PIC_NA", 706, 706),
        new ShopInfo(14, 40015, 705, "SHOP_ITEM", "ALL", 0, 1, 130000,  null, 2,      8, null, null, null, null, 705, "PIC_NA", 706, 706),
        new ShopInfo(15, 40016, 705, "SHOP_ITEM", "ALL", 0, 1, 150000,  null, 2,      9, null, null, null, null, 705, "PIC_NA", 706, 706),
        new ShopInfo(16, 40017, 705, "SHOP_ITEM", "ALL", 0, 1, 180000,  null, 2,     10, null, null, null, null, 705, "PIC_NA", 706, 706),
        new ShopInfo(17, 40018, 705, "SHOP_ITEM", "ALL", 0, 0,   1000,  null, 2,     11, null, null, null, null, 705, "PIC_NA", 706, 706),
        new ShopInfo(18, 40019, 705, "SHOP_ITEM", "ALL", 0, 0,   1500,  null, 2,     12, null, null, null, null, 705, "PIC_NA", 706, 706),
        new ShopInfo(19, 40020, 705, "SHOP_ITEM", "ALL", 0, 0,   2000,  null, 2,     13, null, null, null, null, 705, "PIC_NA", 706, 706),
        new ShopInfo(20, 40021, 705, "SHOP_ITEM", "ALL", 0, 0,   2500,  null, 2,     14, null, null, null, null, 705, "PIC_NA", 706, 706),
        new ShopInfo(21, 40022, 705, "SHOP_ITEM", "ALL", 0, 0,   3000,  null, 2,     15, null, null, null, null, 705, "PIC_NA", 706, 706),
        new ShopInfo(22, 40023, 707, "SHOP_ITEM", "ALL", 1, 1,    500,  null, 2,      0, null, null, null, null, 707, "PIC_NA", 708, 708), // 试用车 0
        new ShopInfo(23, 40024, 707, "SHOP_ITEM", "ALL", 1, 1,   1000,  null, 2,      1, null, null, null, null, 707, "PIC_NA", 708, 708),
        new ShopInfo(24, 40025, 707, "SHOP_ITEM", "ALL", 1, 1,   1500,  null, 2,      2, null, null, null, null, 707, "PIC_NA", 708, 708),
        new ShopInfo(25, 40026, 707, "SHOP_ITEM", "ALL", 1, 1,   2000,  null, 2,      3, null, null, null, null, 707, "PIC_NA", 708, 708),
        new ShopInfo(26, 40027, 707, "SHOP_ITEM", "ALL", 1, 1,   2500,  null, 2,      4, null, null, null, null, 707, "PIC_NA", 708, 708),
        new ShopInfo(27, 40028, 707, "SHOP_ITEM", "ALL", 1, 1,   3000,  null, 2,      5, null, null, null, null, 707, "PIC_NA", 708, 708),
        new ShopInfo(28, 40029, 707, "SHOP_ITEM", "ALL", 1, 1,   3500,  null, 2,      6, null, null, null, null, 707, "PIC_NA", 708, 708),
        new ShopInfo(29, 40030, 707, "SHOP_ITEM", "ALL", 1, 1,   4000,  null, 2,      7, null, null, null, null, 707, "PIC_NA", 708, 708),
        new ShopInfo(30, 40031, 707, "SHOP_ITEM", "ALL", 1, 1,   4500,  null, 2,      8, null, null, null, null, 707, "PIC_NA", 708, 708),
        new ShopInfo(31, 40032, 707, "SHOP_ITEM", "ALL", 1, 1,   5000,  null, 2,      9, null, null, null, null, 707, "PIC_NA", 708, 708),
        new ShopInfo(32, 40033, 707, "SHOP_ITEM", "ALL", 1, 1,   5500,  null, 2,     10, null, null, null, null, 707, "PIC_NA", 708, 708),
        new ShopInfo(33, 40034, 707, "SHOP_ITEM", "ALL", 1, 1,   6000,  null, 2,     11, null, null, null, null, 707, "PIC_NA", 708, 708),
        new ShopInfo(34, 40035, 707, "SHOP_ITEM", "ALL", 1, 1,   6500,  null, 2,     12, null, null, null, null, 707, "PIC_NA", 708, 708),
        new ShopInfo(35, 40036, 707, "SHOP_ITEM", "ALL", 1, 1,   7000,  null, 2,     13, null, null, null, null, 707, "PIC_NA", 708, 708),
        new ShopInfo(36, 40037, 707, "SHOP_ITEM", "ALL", 1, 1,   7500,  null, 2,     14, null, null, null, null, 707, "PIC_NA", 708, 708),
        new ShopInfo(37, 40038, 707, "SHOP_ITEM", "ALL", 1, 1,   8000,  null, 2,     15, null, null, null, null, 707, "PIC_NA", 708, 708),
        new ShopInfo(38, 40039, 705, "SHOP_ITEM", "ALL", 0, 1,      0,  null, 6,      0, null, null, null, null, 705, "PIC_NA", 706, 706), // 解锁章节 0
        new ShopInfo(39, 40040, 705, "SHOP_ITEM", "ALL", 0, 1,  20000,  null, 6,      1, null, null, null, null, 705, "PIC_NA", 706, 706),
        new ShopInfo(40, 40041, 705, "SHOP_ITEM", "ALL", 0, 1,  40000,  null, 6,      2, null, null, null, null, 705, "PIC_NA", 706, 706),
        new ShopInfo(41, 40042, 705, "SHOP_ITEM", "ALL", 0, 1,  60000,  null, 6,      3, null, null, null, null, 705, "PIC_NA", 706, 706),
        new ShopInfo(42, 40043, 705, "SHOP_ITEM", "ALL", 0, 1,  80000,  null, 6,      4, null, null, null, null, 705, "PIC_NA", 706, 706),
        new ShopInfo(43, 40044, 705, "SHOP_ITEM", "ALL", 0, 1, 100000,  null, 6,      5, null, null, null, null, 705, "PIC_NA", 706, 706),
        new ShopInfo(44, 40045, 705, "SHOP_ITEM", "ALL", 0, 1, 120000,  null, 6,      6, null, null, null, null, 705, "PIC_NA", 706, 706),
        new ShopInfo(45, 40046, 705, "SHOP_ITEM", "ALL", 0, 1, 140000,  null, 6,      7, null, null, null, null, 705, "PIC_NA", 706, 706),
        new ShopInfo(46, 40047, 705, "SHOP_ITEM", "ALL", 0, 1, 160000,  null, 6,      8, null, null, null, null, 705, "PIC_NA", 706, 706),
        new ShopInfo(47, 40048, 705, "SHOP_ITEM", "ALL", 0, 1, 180000,  null, 6,      9, null, null, null, null, 705, "PIC_NA", 706, 706),
        new ShopInfo(48, 40049, 700, "SHOP_COIN", "ALL", 1, 0,   2000,    8f, 1, 260000, null, null, null, null, 700, "PIC_NA", 702, 702),
        new ShopInfo(49, 40050, 700, "SHOP_COIN", "ALL", 1, 0,   3000,    7f, 1, 420000, null, null, null, null, 700, "PIC_NA", 702, 702),
        new ShopInfo(50, 40051, 701, "SHOP_N2O", "ALL", 1, 0,   1000,    9f, 3,     65, null, null, null, null, 701, "PIC_NA", 702, 702),
        new ShopInfo(51, 40052, 701, "SHOP_N2O", "ALL", 1, 0,   2000,    8f, 3,    140, null, null, null, null, 701, "PIC_NA", 702, 702),
        new ShopInfo(52, 40053, 709, "SHOP_ITEM", "ALL", 0, 1,  50000,  null, 4,      0, null, null, null, null, 709, "PIC_NA", 710, 710), // 解锁全部涂装
        new ShopInfo(53, 40054, 711, "SHOP_ITEM", "ALL", 1, 1,   1000,  null, 5,      1, null, null, null, null, 711, "PIC_NA", 712, 712), // 升级 C
        new ShopInfo(54, 40055, 711, "SHOP_ITEM", "ALL", 1, 1,   2000,  null, 5,      2, null, null, null, null, 711, "PIC_NA", 712, 712),
        new ShopInfo(55, 40056, 711, "SHOP_ITEM", "ALL", 1, 1,   3000,  null, 5,      3, null, null, null, null, 711, "PIC_NA", 712, 712),
        new ShopInfo(56, 40057, 711, "SHOP_ITEM", "ALL", 1, 1,   4000,  null, 5,      4, null, null, null, null, 711, "PIC_NA", 712, 712),
        new ShopInfo(57, 40058, 711, "SHOP_ITEM", "ALL", 1, 1,   5000,  null, 5,      5, null, null, null, null, 711, "PIC_NA", 712, 712),
        new ShopInfo(58, 40059, 711, "SHOP_ITEM", "ALL", 1, 1,   3000,  null, 5,      1, null, null, null, null, 711, "PIC_NA", 712, 712), // 升级 B
        new ShopInfo(59, 40060, 711, "SHOP_ITEM", "ALL", 1, 1,   6000,  null, 5,      2, null, null, null, null, 711, "PIC_NA", 712, 712),
        new ShopInfo(60, 40061, 711, "SHOP_ITEM", "ALL", 1, 1,   9000,  null, 5,      3, null, null, null, null, 711, "PIC_NA", 712, 712),
        new ShopInfo(61, 40062, 711, "SHOP_ITEM", "ALL", 1, 1,  12000,  null, 5,      4, null, null, null, null, 711, "PIC_NA", 712, 712),
        new ShopInfo(62, 40063, 711, "SHOP_ITEM", "ALL", 1, 1,  15000,  null, 5,      5, null, null, null, null, 711, "PIC_NA", 712, 712),
        new ShopInfo(63, 40064, 711, "SHOP_ITEM", "ALL", 1, 1,   6000,  null, 5,      1, null, null, null, null, 711, "PIC_NA", 712, 712), // 升级 A
        new ShopInfo(64, 40065, 711, "SHOP_ITEM", "ALL", 1, 1,  12000,  null, 5,      2, null, null, null, null, 711, "PIC_NA", 712, 712),
        new ShopInfo(65, 40066, 711, "SHOP_ITEM", "ALL", 1, 1,  18000,  null, 5,      3, null, null, null, null, 711, "PIC_NA", 712, 712),
        new ShopInfo(66, 40067, 711, "SHOP_ITEM", "ALL", 1, 1,  24000,  null, 5,      4, null, null, null, null, 711, "PIC_NA", 712, 712),
        new ShopInfo(67, 40068, 711, "SHOP_ITEM", "ALL", 1, 1,  30000,  null, 5,      5, null, null, null, null, 711, "PIC_NA", 712, 712),
        new ShopInfo(68, 40069, 711, "SHOP_ITEM", "ALL", 1, 1,  10000,  null, 5,      1, null, null, null, null, 711, "PIC_NA", 712, 712), // 升级 S
        new ShopInfo(69, 40070, 711, "SHOP_ITEM", "ALL", 1, 1,  20000,  null, 5,      2, null, null, null, null, 711, "PIC_NA", 712, 712),
        new ShopInfo(70, 40071, 711, "SHOP_ITEM", "ALL", 1, 1,  30000,  null, 5,      3, null, null, null, null, 711, "PIC_NA", 712, 712),
        new ShopInfo(71, 40072, 711, "SHOP_ITEM", "ALL", 1, 1,  40000,  null, 5,      4, null, null, null, null, 711, "PIC_NA", 712, 712),
        new ShopInfo(72, 40073, 711, "SHOP_ITEM", "ALL", 1, 1,  50000,  null, 5,      5, null, null, null, null, 711, "PIC_NA", 712, 712),
        new ShopInfo(73, 40074, 713, "SHOP_GIFT", "ALL", 0, 0,    100,  null, 1,  30000,    3,   10, null, null, 713, "PIC_NA", 714, 714), // 新手礼包
        new ShopInfo(74, 40075, 719, "SHOP_GIFT", "ALL", 0, 0,    600,  null, 1,  60000,    3,   20, null, null, 719, "PIC_NA", 704, 704), // 章节礼包 (Payment.PayPoints.UNLOCK_NEXT_CHAPTER)
        new ShopInfo(75, 40076, 715, "SHOP_GIFT", "ALL", 0, 0,   2900,  null, 1, 200000,    3,   50,    2,   11, 715, "PIC_NA", 716, 716), // 超值大礼包
        new ShopInfo(76, 40077, 717, "SHOP_ITEM", "ALL", 1, 1,   2000,  null, 7,     54, null, null, null, null, 717, "PIC_NA", 718, 718), // 考试门票 L-1
        new ShopInfo(77, 40078, 717, "SHOP_ITEM", "ALL", 1, 1,   4000,  null, 7,     55, null, null, null, null, 717, "PIC_NA", 718, 718),
        new ShopInfo(78, 40079, 717, "SHOP_ITEM", "ALL", 1, 1,   6000,  null, 7,     56, null, null, null, null, 717, "PIC_NA", 718, 718),
        new ShopInfo(79, 40080, 717, "SHOP_ITEM", "ALL", 1, 1,   8000,  null, 7,     57, null, null, null, null, 717, "PIC_NA", 718, 718),
        new ShopInfo(80, 40081, 717, "SHOP_ITEM", "ALL", 1, 1,  10000,  null, 7,     58, null, null, null, null, 717, "PIC_NA", 718, 718),
        new ShopInfo(81, 40082, 717, "SHOP_ITEM", "ALL", 1, 1,  12000,  null, 7,     59, null, null, null, null, 717, "PIC_NA", 718, 718),
        new ShopInfo(82, 40083, 717, "SHOP_ITEM", "ALL", 1, 1,  14000,  null, 7,     60, null, null, null, null, 717, "PIC_NA", 718, 718),
        new ShopInfo(83, 40084, 717, "SHOP_ITEM", "ALL", 1, 1,  16000,  null, 7,     61, null, null, null, null, 717, "PIC_NA", 718, 718),
        new ShopInfo(84, 40085, 717, "SHOP_ITEM", "ALL", 1, 1,  18000,  null, 7,     62, null, null, null, null, 717, "PIC_NA", 718, 718),
    };
}
