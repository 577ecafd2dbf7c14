using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ComponentConstant
{
    public const int UPDATE_INFO_TYPE_AFTER_GAME = 0;
    public static AbstractController CreateAlert(CommonController common, AbstractController parent, string title, string message, UIEventListener.VoidDelegate confirm, UIEventListener.VoidDelegate cancel) { throw new System.NotImplementedException(); }
    public static DialogCommonController CreateDialog(GameObject parent, AbstractController controller, string title, string desc, UIEventListener.VoidDelegate confirm, UIEventListener.VoidDelegate cancel) { throw new System.NotImplementedException(); }
    public static DialogCommonController CreateDialog(CommonController common, GameObject parent, AbstractController controller, string title, string desc, UIEventListener.VoidDelegate confirm, UIEventListener.VoidDelegate cancel) { throw new System.NotImplementedException(); }
    public static void CreateBuyDialog(CommonController common, GameObject parent, AbstractController controller, string desc, int currency, ShopInfo suggest, UIEventListener.VoidDelegate confirm, UIEventListener.VoidDelegate cancel, int hintId) { throw new System.NotImplementedException(); }
    public static void CreateArchiveDialog(GameObject parent, AbstractController controller, UIEventListener.VoidDelegate close) { throw new System.NotImplementedException(); }
    public static void RemoveDialogArchive() { throw new System.NotImplementedException(); }
    public static void RemoveDialog() { throw new System.NotImplementedException(); }
    public static BigGiftDialogController CreateBigGiftDialog(int shopId, GameObject parent, AbstractController controller, UIEventListener.VoidDelegate close) { throw new System.NotImplementedException(); }
    public static GiftDialogController CreateGiftDialog(int shopId, GameObject parent, AbstractController controller, UIEventListener.VoidDelegate close) { throw new System.NotImplementedException(); }
    public static void CreateRateDialog(CommonController common, GameObject parent, AbstractController controller, string title, UIEventListener.VoidDelegate confirm, UIEventListener.VoidDelegate cancel)
    {
        RateDialogController.Create(parent, title, confirm, cancel);
    }
}
