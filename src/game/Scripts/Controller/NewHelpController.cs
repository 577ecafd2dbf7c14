/// <summary>
/// 客服
/// </summary>
public class NewHelpController : NewAboutController
{
	/// <summary>
	/// Hides the base Create so this screen builds the ViewService prefab, with inherited
	/// behaviour.
	/// </summary>
	public static new AbstractController Create(UIEventListener.VoidDelegate delBack)
	{
		return Create("Prefab/View/ViewService", delBack);
	}
}
