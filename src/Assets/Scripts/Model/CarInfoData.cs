/// <summary>
/// Static table of all sixteen cars. Each car's array position equals its id constant, which
/// CarInfoManager relies on when it indexes datas by id. Constructor arguments are, in order: id,
/// gid, name string id, class type index, alias, purchase shop entry and trial shop entry. _ID_MAX
/// is the car count used as a loop bound elsewhere.
/// </summary>
public class CarInfoData
{

	public const int CAR_CAMARO = 0;
	public const int CAR_TESLA = 1;
	public const int CAR_PSCH911 = 2;
	public const int CAR_AUDIR8 = 3;
	public const int CAR_ASTNV8 = 4;
	public const int CAR_MSRT = 5;
	public const int CAR_BENZSLS = 6;
	public const int CAR_FERRARILA = 7;
	public const int CAR_LAMBO750 = 8;
	public const int CAR_MCLARENP1 = 9;
	public const int CAR_LAMBOVEN = 10;
	public const int CAR_PAGANI = 11;
	public const int CAR_KONEI = 12;
	public const int CAR_BUGATTI = 13;
	public const int CAR_LYKAN = 14;
	public const int CAR_SHELBY = 15;
	public const int _ID_MAX = 16;

	/// <summary>
	/// The entry at index i must be built with id i. Gids and aliases are not in id order: id 4 has
	/// gid 30006 and alias V05, while id 5 has 30005 and V04.
	/// </summary>
	public static readonly CarInfo[] datas = new CarInfo[]
	{
        /*                                gid  名字 车级  别名  购买 试用*/
		new CarInfo(CAR_CAMARO,           30001, 393, 3,"V01" , 6, 22),
        new CarInfo(CAR_TESLA,            30002, 394, 3,"V02" , 7, 23),
        new CarInfo(CAR_PSCH911,          30003,  395, 3,"V03" , 8, 24),
        new CarInfo(CAR_AUDIR8,           30004,  396, 2,"V06" , 9, 25),
        new CarInfo(CAR_ASTNV8,           30006,  398, 2,"V05" ,10, 26),
        new CarInfo(CAR_MSRT,             30005,  397, 2,"V04" ,11, 27),
        new CarInfo(CAR_BENZSLS,          30007,  399, 1,"V07" ,12, 28),
        new CarInfo(CAR_FERRARILA,        30011,  403, 1,"V10" ,13, 29),
        new CarInfo(CAR_LAMBO750,         30008,  400, 1,"V08" ,14, 30),
        new CarInfo(CAR_MCLARENP1,        30009,  401, 1,"V09" ,15, 31),
        new CarInfo(CAR_LAMBOVEN,         30010,  402, 1,"V11" ,16, 32),
        new CarInfo(CAR_PAGANI,           30012,  404, 0,"V12" ,17, 33),
        new CarInfo(CAR_KONEI,            30013,  405, 0,"V13" ,18, 34),
        new CarInfo(CAR_BUGATTI,          30014,  406, 0,"V14" ,19, 35),
        new CarInfo(CAR_LYKAN,            30015,  407, 0,"V15" ,20, 36),
        new CarInfo(CAR_SHELBY,           30016,  408, 0,"V16" ,21, 37),
	};
}
