/// <summary>
/// 车型类型数据
/// </summary>
public class ClassInfoData
{
	public const int CLASS_S = 0;
	public const int CLASS_A = 1;
	public const int CLASS_B = 2;
	public const int CLASS_C = 3;

	/// <summary>
	/// Entries follow the order of the constants, so datas[CLASS_B] is the entry built with
	/// CLASS_B; keep them aligned when adding a class.
	/// </summary>
	public static readonly ClassInfo[] datas = new ClassInfo[]
	{
		new ClassInfo(CLASS_S, 31001, "S"),
		new ClassInfo(CLASS_A, 31002, "A"),
		new ClassInfo(CLASS_B, 31003, "B"),
		new ClassInfo(CLASS_C, 31004, "C"),
	};
}
