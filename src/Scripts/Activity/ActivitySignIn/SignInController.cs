/*
 * Runs the daily sign-in dialog. ShowSignIn compares today with the stored last sign-in date to
 * pick which of the seven days is due and whether it was already claimed. Create then instantiates
 * the prefab, and Init passes these values to SignInView. SignIn grants the day's reward through
 * DailyInfo.Obtain, saves the date and counters to GameSettings, reports analytics and sets up
 * push for the next day's reward, then closes once the toast duration has passed. Closing runs the
 * caller's callback, plays the view's exit animation and removes the controller 0.2 s later.
 */
using UnityEngine;

/// <summary>
/// 签到 Controller
/// </summary>
public class SignInController : AbstractController
{
    SignInView signInView;
    /// <summary>
    /// Index 0 to 6 of the day being offered, into DailyInfoData.datas.
    /// </summary>
    int signInCount;
    /// <summary>
    /// Consecutive-day streak, saved and used in the analytics label.
    /// </summary>
    int signInCountContinue;
    bool isSignIned;
    /// <summary>
    /// Today's slot widget; null when today was already claimed.
    /// </summary>
    ItemSignInWidget itemSign;

    UIEventListener.VoidDelegate delAfterSign;

    #region Unity lifecycle

    /// <summary>
    /// 唤醒 ，初始化数据
    /// </summary>
    void Awake()
    {
        // Awake runs during Instantiate, so these delegates are set before Init hands them to
        // ShowItemSignIn.
        signInView = GetComponent<SignInView>();
        signInView.delSignIn = new UIEventListener.VoidDelegate(SignIn);
        signInView.delClose = new UIEventListener.VoidDelegate(Back);
    }
    #endregion

    #region AutoAlert
    void AutoAlert(GameObject button)
    {
        // Toggles between 1 and -1; any stored value other than 1 switches it on.
        if (GameSettings.DailyCheckinAutoAlert == 1)
        {
            GameSettings.DailyCheckinAutoAlert = -1;
        }
        else
        {
            GameSettings.DailyCheckinAutoAlert = 1;
        }
        signInView.RefreshAutoAlertCheckBox();
    }

    #endregion

    #region Sign

    public void SignIn(GameObject button)
    {
        UMengConstant.CheckFirstCheckin();
        // Decremented on every sign-in; the push decision below checks whether it is still above
        // zero.
        --GameSettings.LoginDayCount;

        signInView.UnableBtnSignIn();
        if (null != itemSign)
        {
            itemSign.SetStateGetted();
        }

        // The reward is granted before the date is saved, and the returned toast length later
        // delays Close.
        float duration = DailyInfoData.datas[signInCount].Obtain();

        isSignIned = true;
        // Stored as a date-only string, which ShowSignIn parses on the next visit.
        GameSettings.SignInDataTime = System.DateTime.Now.Date.ToString();
		
		// Saves the index just claimed, not the next one.
		GameSettings.CountSignIn = signInCount;
        GameSettings.CountSigninContinue = signInCountContinue;
        // The clamp comes after saving, so it limits only the analytics label, not the stored
        // streak.
        if (signInCountContinue > 999)
        {
            signInCountContinue = 999;
        }


        if (PlatformUtil.Instance.Push_LaunchedFromPush())
        {
            UMengConstant.OnEvent("CheckIn", string.Format("{0}_{1}", string.Format("{0:D3}", signInCountContinue), 1));

        }
        else
        {
            // "{0:D3}" zero-pads the streak: 5 days without a push launch gives "005_0", and a
            // streak above 999 reports "999_0".
            UMengConstant.OnEvent("CheckIn", string.Format("{0}_{1}", string.Format("{0:D3}", signInCountContinue), 0));

        }

        PlatformUtil.Instance.Push_Signin();
        if (GameSettings.DailyCheckinAutoAlert == 1 && GameSettings.LoginDayCount > 0)
        {
            PlatformUtil.Instance.Push_SetNeedPush(true);
        }
        else
        {
            PlatformUtil.Instance.Push_SetNeedPush(false);
        }

        // Advances to tomorrow's index and wraps 6 back to 0, so the push settings below describe
        // the next reward.
        if (signInCount == 6)
        {
            signInCount = 0;
        }
        else
        {
            ++signInCount;
        }
        // Sends the unscaled base amount, not the wealth-scaled count.
        PlatformUtil.Instance.Push_SetSigninCount(DailyInfoData.datas[signInCount].AwardCountOrId);

        string coinType = "coin";
        // Every award type other than N2O is reported as "coin".
        if (DailyInfoData.datas[signInCount].AwardType.Id == TypeInfoData.T_N2O)
        {
            coinType = "n2o";
        }

        PlatformUtil.Instance.Push_SetSigninType(coinType);

        // Invoke looks up the method by name, so renaming Close breaks the delayed close.
        Invoke("Close", duration);
    }

    protected void Close()
    {
        if (delAfterSign != null)
        {
            delAfterSign(null);
        }
        
        signInView.MoveOut();
        // The 0.2 s delay matches the fade length in SignInView.MoveOut.
        Invoke("CloseInvoke", 0.2f);
    }
    protected void CloseInvoke()
    {
        Remove();
    }
    public void Init(UIEventListener.VoidDelegate delAfterSign, int signInCount, int signInCountContinue, bool isObtainedToday)
    {
        this.delAfterSign = delAfterSign;
        signInView.delAutoAlert = new UIEventListener.VoidDelegate(AutoAlert);
        this.signInCount = signInCount;
        this.signInCountContinue = signInCountContinue;
        this.itemSign = signInView.ShowItemSignIn(signInCount, isObtainedToday);
        this.isSignIned = isObtainedToday;
    }
    public override void Back(GameObject button)
    {
        // Closing without signing in also runs delAfterSign. After a claim, UnableBtnSignIn
        // removes the close button's delegate, so only the timed Close runs.
        Close();
    }

    public static void Create(AbstractController controller, UIEventListener.VoidDelegate delAfterSign, int signInCount, int signInCountContinue, bool isObtainedToday)
    {
        // The view is placed beside the PanelRoot object and copies its local position, scale and
        // rotation.
        GameObject go = GameObject.Instantiate(Resources.Load("Prefab/View/ViewSignIn")) as GameObject;
        GameObject panelRoot = GameObject.FindGameObjectWithTag("PanelRoot");
        go.transform.parent = panelRoot.transform.parent;
        go.transform.localPosition = panelRoot.transform.localPosition;
        go.transform.localScale = panelRoot.transform.localScale;
        go.transform.localEulerAngles = panelRoot.transform.localEulerAngles;

        go.GetComponent<SignInController>().Init(delAfterSign, signInCount, signInCountContinue, isObtainedToday);

        controller.PushView(go.GetComponent<SignInController>());

    }
    #endregion


    #region 供别人调用


    /// <summary>
    /// 签到界面出现
    /// </summary>
    /// <param name="controller">父Controller</param>
    /// <param name="delAfterSign">签到后执行的委托</param>
    public static void ShowSignIn(AbstractController controller, UIEventListener.VoidDelegate delAfterSign)
    {
        int signInCount = 0;
        int signInCountContinue = 0;
        bool isObtainedToday = false;

        System.DateTime SignDateTime = System.DateTime.Now;
        SignDateTime = System.DateTime.Now.Date;

        // GameSettings.SignInDataTime must parse as a date; the whole days since then pick the
        // branch below.
        System.TimeSpan ts2 = SignDateTime - System.DateTime.Parse(GameSettings.SignInDataTime);
        int diffDays = ts2.Days;

        signInCount = GameSettings.CountSignIn;

        if (diffDays == 0)
        {
            // Same day: keep the stored index and mark it as already claimed.
            isObtainedToday = true;
        }
        else if (diffDays == 1)
        {
            // Exactly one day: move to the next index and add 1 to the streak, so a stored index
            // of 6 wraps to 0.
            signInCount = GameSettings.CountSignIn + 1;
            signInCountContinue = GameSettings.CountSigninContinue + 1;
            if (signInCount>6)
            {
                signInCount = 0;
            }
        }
        else
        {
            // A gap of two or more days, or a negative gap, restarts at day 0 with a streak of 1.
            signInCount = 0;
            signInCountContinue = 1;
        }

        Create(controller,delAfterSign, signInCount, signInCountContinue, isObtainedToday);
    }
    #endregion


}
