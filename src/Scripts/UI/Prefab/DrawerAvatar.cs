/*
 * Edits the player's name and avatar. Start fills the name label and the avatar buttons from
 * GameSettings, and a button click marks that avatar as pending. Save writes both to GameSettings,
 * then calls delupdate so the caller can refresh.
 */
using UnityEngine;

/// <summary>
/// 个人信息抽屉：修改名字、选择头像
/// </summary>
public class DrawerAvatar : MonoBehaviour
{
    public ImageButtonWidget btnClose;
    public UIEventListener.VoidDelegate delupdate;

    public UILabel labName;//名字输入
    public UISprite imgAvatar;//选中的头像
    public LabelButtonWidget[] btnAvatars;
    public LabelButtonWidget btnSave;

    int avatarIndex;

    void Start()
    {
        labName.text = GameSettings.HeroName;
        for (int i = 0; i < btnAvatars.Length; i++)
        {
            // Button i shows sprite Avatar_i, and SelectAvatar finds the clicked button by
            // comparing game objects, so the button index and the sprite number stay the same.
            btnAvatars[i].SetFGImg("Avatar_" + i);
            btnAvatars[i].SetDelegate(SelectAvatar);
        }
        ShowSelected(GameSettings.AvatarIndex);
        btnSave.SetLabel(921);
        btnSave.SetDelegate(Save);
    }

    void SelectAvatar(GameObject button)
    {
        for (int i = 0; i < btnAvatars.Length; i++)
        {
            if (btnAvatars[i].gameObject == button)
            {
                ShowSelected(i);
            }
        }
    }

    void ShowSelected(int index)
    {
        avatarIndex = index;
        imgAvatar.spriteName = "Avatar_" + index;
    }

    void Save(GameObject button)
    {
        GameSettings.HeroName = labName.text;
        GameSettings.AvatarIndex = avatarIndex;
        if (delupdate != null)
        {
            delupdate(button);
        }
    }
}
