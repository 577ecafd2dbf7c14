/*
 * Builds dialogs from prefabs under a parent and pushes each onto its own view stack. The last
 * common or buy dialog is remembered in dialog, and the archive list in dialogArchive. This lets
 * RemoveDialog and RemoveDialogArchive close them later without a reference, and each new dialog
 * replaces the remembered one. CreatePrefab is the shared step that instantiates, parents, and
 * resets position and scale.
 */
using UnityEngine;

public class ComponentConstant
{
    public const int UPDATE_INFO_TYPE_AFTER_GAME = 0;

    private static AbstractController dialog;
    private static DialogCommonController dialogArchive;

    /// <summary>
    /// 提示框：标题、内容、一个按钮（确定）
    /// </summary>
    public static AbstractController CreateAlert(CommonController common, AbstractController parent, string title, string message, UIEventListener.VoidDelegate confirm, UIEventListener.VoidDelegate cancel)
    {
        // The parent controller's object becomes the dialog's parent; with no controller,
        // CreatePrefab falls back to the PanelRoot's parent.
        DialogCommonController alert = CreateDialog(common, parent == null ? null : parent.gameObject, parent, title, message, confirm, cancel);
        // The cancel delegate is still passed to Init, but its button is hidden, leaving the
        // confirm button.
        alert.btnCancel.gameObject.SetActive(false);
        return alert;
    }

    public static DialogCommonController CreateDialog(GameObject parent, AbstractController controller, string title, string desc, UIEventListener.VoidDelegate confirm, UIEventListener.VoidDelegate cancel)
    {
        return CreateDialog(null, parent, controller, title, desc, confirm, cancel);
    }

    public static DialogCommonController CreateDialog(CommonController common, GameObject parent, AbstractController controller, string title, string desc, UIEventListener.VoidDelegate confirm, UIEventListener.VoidDelegate cancel)
    {
        DialogCommonController controllerDialog = CreatePrefab("Prefab/Component/DialogCommon", parent).GetComponent<DialogCommonController>();
        controllerDialog.Init(title, desc, confirm, cancel);
        // The dialog pushes itself as its own view. Overwriting dialog means an earlier dialog can
        // no longer be closed by RemoveDialog.
        controllerDialog.PushView(controllerDialog);
        dialog = controllerDialog;
        return controllerDialog;
    }

    public static void CreateBuyDialog(CommonController common, GameObject parent, AbstractController controller, string desc, int currency, ShopInfo suggest, UIEventListener.VoidDelegate confirm, UIEventListener.VoidDelegate cancel, int hintId)
    {
        DialogBuyController controllerDialog = CreatePrefab("Prefab/Component/DialogBuy", parent).GetComponent<DialogBuyController>();
        controllerDialog.Init(desc, currency, suggest, confirm, cancel, hintId);
        controllerDialog.PushView(controllerDialog);
        dialog = controllerDialog;
    }

    /// <summary>
    /// 军衔列表：技能点与当前军衔
    /// </summary>
    public static void CreateArchiveDialog(GameObject parent, AbstractController controller, UIEventListener.VoidDelegate close)
    {
        // The title is built from the current skill points and the current rank name. The
        // description lists every ArchiveInfoData entry, one line each, through two i18n format
        // strings.
        string title = string.Format(i18n.GetString(917), ArchiveInfoManager.SkillPoint, ArchiveInfoManager.GetCurrentArchivement().ArchiveName);
        string desc = string.Empty;
        foreach (ArchiveInfo info in ArchiveInfoData.datas)
        {
            desc += string.Format(i18n.GetString(918), info.ArchiveName, info.SkillPoint) + "\n";
        }
        dialogArchive = CreatePrefab("Prefab/Component/DialogCommon", parent).GetComponent<DialogCommonController>();
        // close serves as both confirm and cancel, so either button calls the same delegate.
        dialogArchive.Init(title, desc, close, close);
        dialogArchive.PushView(dialogArchive);
    }

    public static void RemoveDialogArchive()
    {
        // Unity's object check skips Remove when the dialog was never made or is already
        // destroyed; the field is cleared either way.
        if (dialogArchive)
        {
            dialogArchive.Remove();
        }
        dialogArchive = null;
    }

    public static void RemoveDialog()
    {
        if (dialog)
        {
            dialog.Remove();
        }
        dialog = null;
    }

    public static BigGiftDialogController CreateBigGiftDialog(int shopId, GameObject parent, AbstractController controller, UIEventListener.VoidDelegate close)
    {
        BigGiftDialogController gift = CreatePrefab("Prefab/Component/DialogBigGift", parent).GetComponent<BigGiftDialogController>();
        // shopId indexes ShopInfoData.datas directly, so it must be a valid array index.
        gift.Init(ShopInfoData.datas[shopId], close);
        gift.PushView(gift);
        return gift;
    }

    public static GiftDialogController CreateGiftDialog(int shopId, GameObject parent, AbstractController controller, UIEventListener.VoidDelegate close)
    {
        GiftDialogController gift = CreatePrefab("Prefab/Component/DialogGift", parent).GetComponent<GiftDialogController>();
        gift.Init(ShopInfoData.datas[shopId], close);
        gift.PushView(gift);
        return gift;
    }

    public static void CreateRateDialog(CommonController common, GameObject parent, AbstractController controller, string title, UIEventListener.VoidDelegate confirm, UIEventListener.VoidDelegate cancel)
    {
        DialogCommonController rate = CreatePrefab("Prefab/Component/DialogRate", parent).GetComponent<DialogCommonController>();
        // A null title falls back to a built-in default; the message is fixed text.
        rate.Init(title != null ? title : "Rate D2 Air Racing", "Rate us 5 stars and get 10000 coins and 10 nitros!", confirm, cancel);
        rate.btnConfirm.SetLabel("Rate");
        rate.btnCancel.SetLabel("Later");
        rate.PushView(rate);
    }

    /// <summary>
    /// 生成预设：放在 parent 下，没有 parent 时放在 PanelRoot 旁
    /// </summary>
    public static GameObject CreatePrefab(string path, GameObject parent)
    {
        GameObject go = GameObject.Instantiate(Resources.Load(path)) as GameObject;
        if (parent != null)
        {
            go.transform.parent = parent.transform;
        }
        else
        {
            // Without a parent the object goes beside PanelRoot, so an object tagged PanelRoot
            // must exist in the scene.
            go.transform.parent = GameObject.FindGameObjectWithTag("PanelRoot").transform.parent;
        }
        // Position and scale are reset after parenting, so the prefab lands at the parent's origin
        // at unit scale.
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        return go;
    }
}
