using UnityEngine;

// the dialog that asks the player to rate the game
public class RateDialogController : AbstractController
{
    public UILabel labelTitle;
    public UILabel labelDesc;
    public LabelButtonWidget btnRate;
    public LabelButtonWidget btnCancel;

    private UIEventListener.VoidDelegate delRate;
    private UIEventListener.VoidDelegate delCancel;

    void Start()
    {
        PushView(this);
    }

    public static RateDialogController Create(GameObject parent, string title,
        UIEventListener.VoidDelegate confirm, UIEventListener.VoidDelegate cancel)
    {
        GameObject go = (GameObject)Instantiate(Resources.Load("Prefab/Component/DialogRate"));
        if (parent != null)
        {
            go.transform.parent = parent.transform;
        }
        RateDialogController controller = go.GetComponent<RateDialogController>();
        controller.delRate = confirm;
        controller.delCancel = cancel;
        controller.labelTitle.text = title != null ? title : "Rate D2 Air Racing";
        controller.labelDesc.text = "Rate us 5 stars and get 10000 coins and 10 nitros!";
        controller.btnRate.SetLabel("Rate");
        controller.btnRate.SetDelegate(controller.Rate);
        controller.btnCancel.SetLabel("Later");
        controller.btnCancel.SetDelegate(controller.Back);
        return controller;
    }

    private void Rate(GameObject button)
    {
        Close();
        if (delRate != null)
        {
            delRate(button);
        }
    }

    public override void Back(GameObject button)
    {
        Close();
        if (delCancel != null)
        {
            delCancel(button);
        }
    }

    private void Close()
    {
        Remove();
        Destroy(gameObject);
    }
}
