/*
 * Init stores the caller's callbacks, fills the title and text, and labels the buttons with string
 * ids 914 and 915. Either button first removes the dialog, then runs its callback if one was
 * given, so passing null just closes it. SetDepth needs a UIPanel on the same object.
 */
using UnityEngine;

/// <summary>
/// 通用对话框：标题、内容、确定、取消，点击后自行关闭
/// </summary>
public class DialogCommonController : AbstractController
{
	public UILabel labTitle;
	public UILabel labDesc;
	public LabelButtonWidget btnConfirm;
	public LabelButtonWidget btnCancel;

	private UIEventListener.VoidDelegate delConfirm;
	private UIEventListener.VoidDelegate delCancel;

	public void Init(string title, string desc, UIEventListener.VoidDelegate confirm, UIEventListener.VoidDelegate cancel)
	{
		delConfirm = confirm;
		delCancel = cancel;
		labTitle.text = title;
		labDesc.text = desc;
		btnConfirm.SetLabel(914);
		btnConfirm.SetDelegate(Confirm);
		btnCancel.SetLabel(915);
		btnCancel.SetDelegate(Back);
	}

	public void SetDepth(int depth)
	{
		GetComponent<UIPanel>().depth = depth;
	}

	private void Confirm(GameObject button)
	{
		Remove();
		if (delConfirm != null)
		{
			delConfirm(button);
		}
	}

	public override void Back(GameObject button)
	{
		Remove();
		if (delCancel != null)
		{
			delCancel(button);
		}
	}
}
