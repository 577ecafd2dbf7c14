public class TipInfoModel
{
	public static string GetRandomTip()
	{
		return string.Empty;
	}
}
