/// <summary>
/// Picks a random tip from TipInfoData and returns its localized text, or an empty string if the
/// list is empty.
/// </summary>
public class TipInfoModel
{
	private static System.Random random = new System.Random();

	public static string GetRandomTip()
	{
		if (TipInfoData.datas.Length == 0)
		{
			return string.Empty;
		}
		TipInfo tip = TipInfoData.datas[random.Next(TipInfoData.datas.Length)];
		return i18n.GetString(tip.TipId);
	}
}
