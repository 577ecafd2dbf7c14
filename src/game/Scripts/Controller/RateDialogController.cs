using UnityEngine;

/// <summary>
/// 评价对话框：去评价或以后再说
/// </summary>
public class RateDialogController : AbstractController
{
    public UILabel labTitle;
    public UILabel labDesc;
    public LabelButtonWidget btnRate;
    public LabelButtonWidget btnCancel;

    private UIEventListener.VoidDelegate delRate;
    private UIEventListener.VoidDelegate delCancel;

    public void Init(string title, UIEventListener.VoidDelegate rate, UIEventListener.VoidDelegate cancel)
    {
        delRate = rate;
        delCancel = cancel;
        labTitle.text = title != null ? title : "Rate D2 Air Racing";
        labDesc.text = "Rate us 5 stars and get 10000 coins and 10 nitros!";
        btnRate.SetLabel("Rate");
        btnRate.SetDelegate(Rate);
        btnCancel.SetLabel("Later");
        btnCancel.SetDelegate(Back);
    }

    private void Rate(GameObject button)
    {
        Remove();
        if (delRate != null)
        {
            delRate(button);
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
