using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ItemPaintWidget : MonoBehaviour
{
    public static ItemPaintWidget Create(GameObject parent, AbstractController controller, int index, int count, UIEventListener.VoidDelegate delChangePaint, UIEventListener.VoidDelegate delResetBuyBtn) { throw new System.NotImplementedException(); }
    public void UpdateInfo() { throw new System.NotImplementedException(); }
    public void HideBuyBtn() { throw new System.NotImplementedException(); }
    public void ShowBuyBtn() { throw new System.NotImplementedException(); }
    public void MoveBack() { throw new System.NotImplementedException(); }
    public void MoveForward() { throw new System.NotImplementedException(); }
}
