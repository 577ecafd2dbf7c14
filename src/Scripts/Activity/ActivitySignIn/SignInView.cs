/*
 * Draws the sign-in panel: one ItemSignInWidget per daily reward, the sign-in, close and
 * auto-alert buttons, and labels showing the current and next wealth level with their multipliers.
 * The controller sets the delegate fields before calling ShowItemSignIn, which hands them to the
 * buttons. UnableBtnSignIn locks the panel after a claim, and MoveOut animates it away.
 */
using UnityEngine;

/// <summary>
/// 签到 View
/// </summary>
public class SignInView : AbstractView
{
    ItemSignInWidget item2SignIn;
    public UIEventListener.VoidDelegate delSignIn;
    public UIEventListener.VoidDelegate delClose;
    public UIEventListener.VoidDelegate delAutoAlert;

    public SwitchScaleWidget[] switchScaleArray;
    public GameObject panItem;
    public ImageButtonWidget btnSignIn;
    public ImageButtonWidget btnClose;
    public LabelButtonWidget btnAutoAlert;
    public GameObject checkAutoAlert;

    public UILabel labelTitle;//签到
    public UILabel labelGet;//领取
    public UILabel labWealth;//富豪
    public UILabel labWealthNext;//下一个富豪

    public AudioClip soundObtain;
    #region Unity lifecycle
    void Start()
    {
        RefreshAutoAlertCheckBox();
    }
    #endregion

    #region 显示


    /// <summary>
    /// 显示可签到项
    /// </summary>
    public ItemSignInWidget ShowItemSignIn(int signInCount, bool isObtained)
    {
        item2SignIn = null;
        // ItemSignInWidget.Create can return null; the last non-null item it returns is kept as
        // the slot to sign.
        for (int i = 0; i < DailyInfoData._ID_MAX; i++)
        {
            ItemSignInWidget item = ItemSignInWidget.Create(panItem, i, delSignIn, signInCount, isObtained);
            if (null != item)
            {
                item2SignIn = item;
            }
        }
        // The sign-in button is hidden once today has been claimed.
        btnSignIn.gameObject.SetActive(!isObtained);
        btnSignIn.SetDelegate(delSignIn);
        btnClose.SetDelegate(delClose);
        btnAutoAlert.SetDelegate(delAutoAlert);

        int wealthLevel = WealthManager.GetWealthLevel();
        float multiples = WealthLevelData.datas[wealthLevel].multiples;
        string wealthName = WealthLevelData.datas[wealthLevel].GetWealthName();


        if (labWealth != null)
        {
            labWealth.text = string.Format(i18n.GetString(58), wealthName, multiples);
        }
        if (labWealthNext != null)
        {
            // At level 9 or above there is no next level, so that label is hidden and labWealth
            // moves to its position.
            if (wealthLevel >= 9)
            {
                labWealthNext.cachedGameObject.SetActive(false);
                if (labWealth != null)
                {
                    labWealth.cachedTransform.localPosition = labWealthNext.cachedTransform.localPosition;
                }
            }
            else
            {
                labWealthNext.cachedGameObject.SetActive(true);
                ++wealthLevel;
                // Reads the entry one level up, which must exist in WealthLevelData.datas for
                // levels below 9.
                multiples = WealthLevelData.datas[wealthLevel].multiples;
                wealthName = WealthLevelData.datas[wealthLevel].GetWealthName();
                labWealthNext.text = string.Format(i18n.GetString(59), wealthName, multiples);
            }
        }

        if (isObtained)
        {
            // A null return tells the controller there is no slot to mark as taken.
            return null;
        }
        return item2SignIn;
    }

    #endregion

    #region 刷新翻译

    /// <summary>
    /// Also re-applies the title and get-label texts on every call, not just the checkbox state.
    /// </summary>
    public void RefreshAutoAlertCheckBox()
    {
        if (GameSettings.DailyCheckinAutoAlert == 1)
        {
            checkAutoAlert.SetActive(true);
        }
        else
        {
            checkAutoAlert.SetActive(false);
        }

        labelTitle.text = i18n.GetString(50);
        if (labelGet != null)
        {
            labelGet.text = i18n.GetString(52);
        }
    }

    #endregion

    #region 控制

    /// <summary>
    /// 不能再按签到
    /// </summary>
    public void UnableBtnSignIn()
    {
        // Clears both button delegates so neither sign-in nor close can fire again while the
        // reward toast plays; the controller then closes itself through Invoke.
        btnSignIn.imgFG.gameObject.SetActive(false);
        btnSignIn.SetDelegate(null);
        btnClose.SetDelegate(null);

        AudioUtil.PlaySoundEffect(soundObtain);
    }
    #endregion

    #region 属性

    public ItemSignInWidget Item2SignIn
    {
        get
        {
            return item2SignIn;
        }
    }
    #endregion


    public void MoveOut()
    {
        foreach (SwitchScaleWidget view in switchScaleArray)
        {
            view.Out();
        }

        // Adds a new TweenAlpha on each call, fading from 1 to 0 over 0.2 s to match the
        // controller's removal delay.
        TweenAlpha tweenAlpha = gameObject.AddComponent<TweenAlpha>();
        tweenAlpha.from = 1;
        tweenAlpha.to = 0;
        tweenAlpha.duration = 0.2f;
        tweenAlpha.method = UITweener.Method.EaseOut;
    }


}
