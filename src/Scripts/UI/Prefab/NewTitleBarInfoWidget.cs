using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NewTitleBarInfoWidget : MonoBehaviour
{
    public DrawerAnimationWidget panelN2OShop;
    public DrawerAnimationWidget panelCoinShop;
    public LabelButtonWidget btnBack;
    public LabelButtonWidget btnDoubleLine;
    public LabelButtonWidget btnS;
    public LabelButtonWidget btnA;
    public LabelButtonWidget btnB;
    public LabelButtonWidget btnC;
    public static void UpdateDataAfterGetReward() { throw new System.NotImplementedException(); }
    public void UpdateData(GameObject go = null) { throw new System.NotImplementedException(); }
    public void HideAllPanels() { throw new System.NotImplementedException(); }
    public void SetNeededController(AbstractController controller, CommonController commonController) { throw new System.NotImplementedException(); }
    public void SetChangeClass(UIEventListener.VoidDelegate c, UIEventListener.VoidDelegate b, UIEventListener.VoidDelegate a, UIEventListener.VoidDelegate s) { throw new System.NotImplementedException(); }
    public void SetStateDoubleLine(string line1, string line2, UIEventListener.VoidDelegate del) { throw new System.NotImplementedException(); }
}
