/*
 * A settings screen for four GameSettings values. Each button flips one value between 0 and 1,
 * then Refresh relabels all four buttons by reading the stored values back. Back removes the
 * screen before calling the callback passed to Create.
 */
using UnityEngine;

/// <summary>
/// 设置：音乐、音效、操作方式、视角
/// </summary>
public class NewSettingController : AbstractController
{
	public UILabel labTitle;
	public UILabel labMusic;
	public UILabel labSound;
	public UILabel labControl;
	public UILabel labView;
	public LabelButtonWidget btnMusic;
	public LabelButtonWidget btnSound;
	public LabelButtonWidget btnControl;
	public LabelButtonWidget btnView;
	public LabelButtonWidget btnBack;

	private UIEventListener.VoidDelegate delBack;

	void Start()
	{
		labTitle.text = i18n.GetString(255);
		labMusic.text = i18n.GetString(903);
		labSound.text = i18n.GetString(904);
		labControl.text = i18n.GetString(905);
		labView.text = i18n.GetString(908);
		btnMusic.SetDelegate(SwitchMusic);
		btnSound.SetDelegate(SwitchSound);
		btnControl.SetDelegate(SwitchControl);
		btnView.SetDelegate(SwitchView);
		btnBack.SetLabel(913);
		btnBack.SetDelegate(Back);
		Refresh();
	}

	void Refresh()
	{
		// Music and sound show 911 when the value is 1 and 912 otherwise. Control and view show
		// 906 or 909 for 0, and 907 or 910 for any other value.
		btnMusic.SetLabel(GameSettings.MusicSwitch == 1 ? 911 : 912);
		btnSound.SetLabel(GameSettings.SoundSwitch == 1 ? 911 : 912);
		btnControl.SetLabel(GameSettings.ControlWay == 0 ? 906 : 907);
		btnView.SetLabel(GameSettings.DriveView == 0 ? 909 : 910);
	}

	void SwitchMusic(GameObject button)
	{
		// Any value other than 1 becomes 1, so an unexpected stored value switches music on.
		GameSettings.MusicSwitch = GameSettings.MusicSwitch == 1 ? 0 : 1;
		// Only the music switch calls AudioUtil; the other three switches just store their value.
		AudioUtil.PlayBackgroundMusic();
		Refresh();
	}

	void SwitchSound(GameObject button)
	{
		GameSettings.SoundSwitch = GameSettings.SoundSwitch == 1 ? 0 : 1;
		Refresh();
	}

	void SwitchControl(GameObject button)
	{
		GameSettings.ControlWay = GameSettings.ControlWay == 0 ? 1 : 0;
		Refresh();
	}

	void SwitchView(GameObject button)
	{
		GameSettings.DriveView = GameSettings.DriveView == 0 ? 1 : 0;
		Refresh();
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
		NewSettingController controller = ComponentConstant.CreatePrefab("Prefab/View/ViewSetting", null).GetComponent<NewSettingController>();
		controller.delBack = delBack;
		return controller;
	}
}
