/// <summary>
/// Fixed list of six tips, each made from a localized string id.
/// </summary>
public class TipInfoData
{
	public static readonly TipInfo[] datas = new TipInfo[]
	{
		new TipInfo(790),
		new TipInfo(791),
		new TipInfo(792),
		new TipInfo(793),
		new TipInfo(794),
		new TipInfo(795),
	};
}
