/// <summary>
/// 签到信息数据
/// </summary>
public class DailyInfoData
{
	/// <summary>
	/// Each day constant equals the position of its entry in datas, so sign-in indexes 0 to 6
	/// address the table directly.
	/// </summary>
	public const int DAY_1 = 0;
	public const int DAY_2 = 1;
	public const int DAY_3 = 2;
	public const int DAY_4 = 3;
	public const int DAY_5 = 4;
	public const int DAY_6 = 5;
	public const int DAY_7 = 6;
	
	public const int _ID_MAX = 7;
	
    /// <summary>
    /// Entries pass goodType 1 or 3 as indexes into TypeInfoData.datas, with the amount scaled
    /// later by wealth level.
    /// </summary>
    public static readonly DailyInfo[] datas = 
    { 

		new DailyInfo(DAY_1,60001,"PIC_NA",1,1000), 
		new DailyInfo(DAY_2,60002,"PIC_NA",3,2), 	       
		new DailyInfo(DAY_3,60003,"PIC_NA",1,4000),    
		new DailyInfo(DAY_4,60004,"PIC_NA",3,4),
		new DailyInfo(DAY_5,60005,"PIC_NA",1,8000),  
		new DailyInfo(DAY_6,60006,"PIC_NA",3,6),
		new DailyInfo(DAY_7,60007,"PIC_NA",1,20000),
    };
}
