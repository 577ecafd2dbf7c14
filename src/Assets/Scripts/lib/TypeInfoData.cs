/// <summary>
/// Lists the type codes and one TypeInfo per code, each TypeInfo holding a string resource id for
/// the type's name.
/// </summary>
public class TypeInfo {
	public TypeInfo (int index, int id, int nameResId) {
		this.Id = index;
		this.index = index;
		this.nameResId = nameResId;
	}
	public int Id;
	public int index;
	public int nameResId;
}


public class TypeInfoData {
	public const int T_RMB = 0;
	public const int T_COIN = 1;
	public const int T_CAR = 2;
	public const int T_N2O = 3;
	public const int T_PNT = 4;
	public const int T_URD = 5;
	public const int T_CPT = 6;
	public const int T_TKT = 7;
	public const int T_GIFT = 8;
	public const int T_GBC = 9;
	/// <summary>
	/// _ID_MAX is one past the last code and equals the length of datas.
	/// </summary>
	public const int _ID_MAX = 10;

	/// <summary>
	/// The entries are ordered by index, so datas[T_N2O] is the entry with index 3.
	/// </summary>
	public static readonly TypeInfo[] datas = {
			new TypeInfo (0, 41001, 440),
			new TypeInfo (1, 41002, 441),
			new TypeInfo (2, 41003, 442),
			new TypeInfo (3, 41004, 443),
			new TypeInfo (4, 41005, 444),
			new TypeInfo (5, 41006, 445),
			new TypeInfo (6, 41007, 446),
			new TypeInfo (7, 41008, 447),
			new TypeInfo (8, 41009, 448),
			new TypeInfo (9, 41010, 449)
	};
}
