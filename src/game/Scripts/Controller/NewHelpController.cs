using UnityEngine;

/// <summary>
/// 客服
/// </summary>
public class NewHelpController : AbstractController
{
	public UILabel labTitle;
	public UILabel labText;
	public LabelButtonWidget btnBack;

	private UIEventListener.VoidDelegate delBack;

	void Start()
	{
		labTitle.text = i18n.GetString(920);
		labText.text = i18n.GetString(902);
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
		NewHelpController controller = ComponentConstant.CreatePrefab("Prefab/View/ViewService", null).GetComponent<NewHelpController>();
		controller.delBack = delBack;
		return controller;
	}
}
