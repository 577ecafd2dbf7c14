using UnityEngine;

/// <summary>
/// 关于
/// </summary>
public class NewAboutController : AbstractController
{
	public UILabel labTitle;
	public UILabel labText;
	public LabelButtonWidget btnBack;

	private UIEventListener.VoidDelegate delBack;

	void Start()
	{
		labTitle.text = i18n.GetString(238);
		labText.text = i18n.GetString(900);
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
		NewAboutController controller = ComponentConstant.CreatePrefab("Prefab/View/ViewAbout", null).GetComponent<NewAboutController>();
		controller.delBack = delBack;
		return controller;
	}
}
