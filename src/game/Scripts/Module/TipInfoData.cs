public class TipInfoData
{
	public static readonly TipInfo[] datas = new TipInfo[]
	{
	};
}
