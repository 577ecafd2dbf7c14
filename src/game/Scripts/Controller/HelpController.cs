/// <summary>
/// 帮助
/// </summary>
public class HelpController : NewAboutController
{
	/// <summary>
	/// Hides the base Create so this screen builds the ViewHelp prefab.
	/// </summary>
	public static new AbstractController Create(UIEventListener.VoidDelegate delBack)
	{
		return Create("Prefab/View/ViewHelp", delBack);
	}
}
