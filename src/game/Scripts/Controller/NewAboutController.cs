/*
 * A text screen whose title and body come from string ids set on the prefab and are filled in on
 * Start. Its back button removes the screen before calling the callback given to Create. The
 * protected Create lets subclasses reuse this setup with other prefab paths.
 */
using UnityEngine;

/// <summary>
/// 关于
/// </summary>
public class NewAboutController : AbstractController
{
	public UILabel labTitle;
	public UILabel labText;
	public LabelButtonWidget btnBack;
	// the title and text string ids, set by the layout
	public int titleId;
	public int textId;

	private UIEventListener.VoidDelegate delBack;

	void Start()
	{
		labTitle.text = i18n.GetString(titleId);
		labText.text = i18n.GetString(textId);
		btnBack.SetLabel(913);
		btnBack.SetDelegate(Back);
	}

	public override void Back(GameObject button)
	{
		Remove();
		if (delBack != null)
		{
			delBack(button);
		}
	}

	public static AbstractController Create(UIEventListener.VoidDelegate delBack)
	{
		return Create("Prefab/View/ViewAbout", delBack);
	}

	protected static AbstractController Create(string path, UIEventListener.VoidDelegate delBack)
	{
		// GetComponent also finds subclass components, so subclass prefabs work through this path.
		NewAboutController controller = ComponentConstant.CreatePrefab(path, null).GetComponent<NewAboutController>();
		controller.delBack = delBack;
		return controller;
	}
}
