using UnityEngine;

/// <summary>
/// 帮助
/// </summary>
public class HelpController : AbstractController
{
	public UILabel labTitle;
	public UILabel labText;
	public LabelButtonWidget btnBack;

	private UIEventListener.VoidDelegate delBack;

	void Start()
	{
		labTitle.text = i18n.GetString(919);
		labText.text = i18n.GetString(901);
		btnBack.SetLabel(913);
		btnBack.SetDelegate(Back);
	}

	public override void Back(GameObject button)
	{
		Remove();
		if(delBack != null) {
			delBack(button);
		}
	}

	public static AbstractController Create(UIEventListener.VoidDelegate delBack)
	{
		HelpController controller = ComponentConstant.CreatePrefab("Prefab/View/ViewHelp", null).GetComponent<HelpController>();
		controller.delBack = delBack;
		return controller;
	}
}
