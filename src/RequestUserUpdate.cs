/*
 * Collects user profile values to send to the server, using null for a field that has nothing to
 * send. Each Change method compares the new value with the one already held. An equal value clears
 * the field to null, any other value is stored, and the method returns whether the field is now
 * non-null. Save writes every field to OnlineSettings and Load reads them back, with the two
 * integer arrays stored as comma-separated strings through FormatINTArray and ToINTArray. Because
 * equality clears a field, calling the same Change method twice with the same value leaves that
 * field null.
 */
using System;

/// <summary>
/// 用户数据更新请求的对象部分
/// </summary>
public class RequestUserUpdate
{
    /// <summary>
    /// 用户ID
    /// </summary>
    public int? id
    {
        get;
        set;
    }

    /// <summary>
    /// 用户签名
    /// </summary>
    public string sign
    {
        get;
        set;
    }

    /// <summary>
    /// 昵称
    /// </summary>
    public string name
    {
        get;
        set;
    }

    /// <summary>
    /// 头像ID
    /// </summary>
    public int? icon
    {
        get;
        set;
    }

    /// <summary>
    /// 设备IMEI
    /// </summary>
    public string imei
    {
        get;
        set;
    }

    /// <summary>
    /// SIM卡IMSI
    /// </summary>
    public string imsi
    {
        get;
        set;
    }

    /// <summary>
    /// SIM卡号
    /// </summary>
    public string phonenum
    {
        get;
        set;
    }

    /// <summary>
    /// 技能点
    /// </summary>
    public int? skillPoint
    {
        get;
        set;
    }

    /// <summary>
    /// 星星数
    /// </summary>
    public int? starCount
    {
        get;
        set;
    }

    /// <summary>
    /// 通过的考试数
    /// </summary>
    public int? examPassCount
    {
        get;
        set;
    }

    /// <summary>
    /// 已开启的赛车
    /// </summary>
    public int[] carIds
    {
        get;
        set;
    }

    /// <summary>
    /// 金币数
    /// </summary>
    public int? coinCount
    {
        get;
        set;
    }

    /// <summary>
    /// 氮气数
    /// </summary>
    public int? n2oCount
    {
        get;
        set;
    }

    /// <summary>
    /// 用户拥有的颜色ID列表
    /// </summary>
    public int[] paintIds
    {
        get;
        set;
    }

    /// <summary>
    /// 短信购买年卡次数
    /// </summary>
    public int? smsPay
    {
        get;
        set;
    }

    /// <summary>
    /// 第三方面版购买年卡次数
    /// </summary>
    public int? thirdPay
    {
        get;
        set;
    }

    /// <summary>
    /// 用户金钱数
    /// </summary>
    public int? wealth
    {
        get;
        set;
    }

    /// <summary>
    /// 友盟的渠道号
    /// </summary>
    public string umengChannel
    {
        get;
        set;
    }

    /// <summary>
    /// 沃商店的渠道号
    /// </summary>
    public string wmChannel
    {
        get;
        set;
    }

    /// <summary>
    /// Mac地址
    /// </summary>
    public string mac
    {
        get;
        set;
    }

    /// <summary>
    /// 基站信息（小区ID、位置区域IC、基站信号强度）
    /// </summary>
    public string gsm
    {
        get;
        set;
    }

    /// <summary>
    /// 游戏版本
    /// </summary>
    public int? ver
    {
        get;
        set;
    }

    /// <summary>
    /// 用户更改了ID则发送给服务器
    /// </summary>
    /// <param name="newID">新的用户ID</param>
    public bool ChangeUserID(int? newID)
    {
        // Nullable Equals compares values. An id of 7 with newID 7 becomes null and returns false,
        // while newID 8 stores 8 and returns true. If id is already null, newID is stored as
        // given, so passing null returns false.
        if (this.id != null && this.id.Equals(newID) && this.id.HasValue == newID.HasValue)
        {
            id = null;
        }
        else
        {
            id = newID;
        }

        return id != null;
    }

    /// <summary>
    /// 用户更改了昵称则发送给服务器
    /// </summary>
    /// <param name="newName">新的用户昵称</param>
    public bool ChangeName(string newName)
    {
        // String Equals here is ordinal. If name is null, newName is stored even when it is itself
        // null, and a second call with the same text clears it back to null.
        if (name != null && name.Equals(newName))
        {
            name = null;
        }
        else
        {
            name = newName;
        }

        return (name != null);
    }

    /// <summary>
    /// 用户更改了头像ID则发送给服务器
    /// </summary>
    /// <param name="newIcon">新的头像ID</param>
    public bool ChangeIcon(int newIcon)
    {
        // Worked case: icon 3 with newIcon 3 gives null and false, while icon 3 with newIcon 5
        // stores 5 and returns true. Because newIcon is a plain int, a field that starts null
        // always ends non-null and the result is true.
        if (icon != null && icon.Value == newIcon && icon.HasValue)
        {
            icon = null;
        }
        else
        {
            icon = newIcon;
        }

        return (icon != null);
    }

    /// <summary>
    /// 用户更改了IMEI则发送给服务器
    /// </summary>
    /// <param name="newIMEI">新的IMEI</param>
    public bool ChangeIMEI(string newIMEI)
    {
        // Same rule as ChangeName: an identical IMEI clears the field, and a different or first
        // value is stored.
        if (imei != null && imei.Equals(newIMEI))
        {
            imei = null;
        }
        else
        {
            imei = newIMEI;
        }

        return (imei != null);
    }

    /// <summary>
    /// 用户更改了IMSI则发送给服务器
    /// </summary>
    /// <param name="newIMSI">新的IMSI</param>
    public bool ChangeIMSI(string newIMSI)
    {
        if (imsi != null && imsi.Equals(newIMSI))
        {
            imsi = null;
        }
        else
        {
            imsi = newIMSI;
        }

        return (imsi != null);
    }

    /// <summary>
    /// 用户更改了技能点则发送给服务器
    /// </summary>
    /// <param name="newSkillPoint">新的技能点</param>
    public bool ChangeSkillPoint(int newSkillPoint)
    {
        // Same pattern as ChangeIcon. The star, exam, coin, N2O, wealth, payment-count and version
        // methods below follow it too.
        if (skillPoint != null && skillPoint.Value == newSkillPoint && skillPoint.HasValue)
        {
            skillPoint = null;
        }
        else
        {
            skillPoint = newSkillPoint;
        }

        return (skillPoint != null);
    }

    /// <summary>
    /// 用户更改了星星数则发送给服务器
    /// </summary>
    /// <param name="newStarCount">新的星星数</param>
    public bool ChangeStarCount(int newStarCount)
    {
        if (starCount != null && starCount.Value == newStarCount && starCount.HasValue)
        {
            starCount = null;
        }
        else
        {
            starCount = newStarCount;
        }

        return (starCount != null);
    }

    /// <summary>
    /// 用户更改了的考试合格数则发送给服务器
    /// </summary>
    /// <param name="newPassCount">新的考试合格数</param>
    public bool ChangeExamPassCount(int newPassCount)
    {
        if (examPassCount != null && examPassCount.Value == newPassCount && examPassCount.HasValue)
        {
            examPassCount = null;
        }
        else
        {
            examPassCount = newPassCount;
        }

        return (examPassCount != null);
    }

    /// <summary>
    /// 用户更改了金币数则发送给服务器
    /// </summary>
    /// <param name="newCoinCount">新的金币数数</param>
    public bool ChangeCoinCount(int newCoinCount)
    {
        if (coinCount != null && coinCount.Value == newCoinCount && coinCount.HasValue)
        {
            coinCount = null;
        }
        else
        {
            coinCount = newCoinCount;
        }

        return (coinCount != null);
    }

    /// <summary>
    /// 用户更改了氮气数则发送给服务器
    /// </summary>
    /// <param name="newN2OCount">新的氮气数</param>
    public bool ChangeN2OCount(int newN2OCount)
    {
        if (n2oCount != null && n2oCount.Value == newN2OCount && n2oCount.HasValue)
        {
            n2oCount = null;
        }
        else
        {
            n2oCount = newN2OCount;
        }

        return (n2oCount != null);
    }

    /// <summary>
    /// 用户更改的解锁了的赛车进度则发送给服务器
    /// </summary>
    /// <param name="newCarIDs">新的解锁赛车ID列表</param>
    public bool ChangeCarIDs(int[] newCarIDs)
    {
        // ArrayEquals needs the same length and the same values in the same order. So [1,2]
        // against a held [1,2] clears carIds, while [2,1] is stored. A null newCarIDs never counts
        // as equal, so it replaces the array with null and returns false.
        if (carIds != null && ArrayEquals(carIds, newCarIDs))
        {
            carIds = null;
        }
        else
        {
            carIds = newCarIDs;
        }

        return (carIds != null);
    }

    /// <summary>
    /// 用户更改的赛车解锁颜色则发送给服务器
    /// </summary>
    /// <param name="newPaintIDs">新的解锁颜色ID列表</param>
    public bool ChangePaintIDs(int[] newPaintIDs)
    {
        // Uses the same order-sensitive array comparison as ChangeCarIDs.
        if (paintIds != null && ArrayEquals(paintIds, newPaintIDs))
        {
            paintIds = null;
        }
        else
        {
            paintIds = newPaintIDs;
        }

        return (paintIds != null);
    }

    /// <summary>
    /// 用户更改的资金则发送给服务器
    /// </summary>
    /// <param name="newWealth">用户金钱</param>
    public bool ChangeWealth(int newWealth)
    {
        if (wealth != null && wealth.Value == newWealth && wealth.HasValue)
        {
            wealth = null;
        }
        else
        {
            wealth = newWealth;
        }

        return (wealth != null);
    }

    /// <summary>
    /// 用户更改了短信购买年卡次数则发送给服务器
    /// </summary>
    /// <param name="newSMSPay">新的次数</param>
    public bool ChangeSMSPay(int newSMSPay)
    {
        if (smsPay != null && smsPay.Value == newSMSPay && smsPay.HasValue)
        {
            smsPay = null;
        }
        else
        {
            smsPay = newSMSPay;
        }

        return (smsPay != null);
    }

    /// <summary>
    /// 用户更改了第三方支付年卡次数则发送给服务器
    /// </summary>
    /// <param name="newThirdPay">新的次数</param>
    public bool ChangeThirdPay(int newThirdPay)
    {
        if (thirdPay != null && thirdPay.Value == newThirdPay && thirdPay.HasValue)
        {
            thirdPay = null;
        }
        else
        {
            thirdPay = newThirdPay;
        }

        return (thirdPay != null);
    }

    /// <summary>
    /// 用户更改了Mac地址则发送给服务器
    /// </summary>
    public bool ChangeMac(string newMac)
    {
        // Same string rule as ChangeName and ChangeIMEI; ChangeGsm below follows it too.
        if (mac != null && mac.Equals(newMac))
        {
            mac = null;
        }
        else
        {
            mac = newMac;
        }

        return (mac != null);
    }

    /// <summary>
    /// 用户更改了基站信息则发送给服务器
    /// </summary>
    public bool ChangeGsm(string newGsm)
    {
        if (gsm != null && gsm.Equals(newGsm))
        {
            gsm = null;
        }
        else
        {
            gsm = newGsm;
        }

        return (gsm != null);
    }

    /// <summary>
    /// 用户更改了游戏版本则发送给服务器
    /// </summary>
    public bool ChangeVersion(int newVer)
    {
        if (ver != null && ver.Value == newVer && ver.HasValue)
        {
            ver = null;
        }
        else
        {
            ver = newVer;
        }

        return (ver != null);
    }

    /// <summary>
    /// 把用户信息保存在本地
    /// </summary>
    public void Save()
    {
		// Writes the values exactly as they stand, including fields a Change method has set to
		// null. The id is written under KEY_USERID, while Load reads it back through
		// OnlineSettings.UserID.
		OnlineSettings.SetIntProperty(OnlineSettings.KEY_USERID, this.id);
        OnlineSettings.SetStringProperty(OnlineSettings.KEY_USERNAME, this.name);
        OnlineSettings.SetIntProperty(OnlineSettings.KEY_USERICON, this.icon);
        OnlineSettings.SetStringProperty(OnlineSettings.KEY_IMEI, this.imei);
        OnlineSettings.SetStringProperty(OnlineSettings.KEY_IMSI, this.imsi);

        OnlineSettings.SetIntProperty(OnlineSettings.KEY_SKILLPOINT, this.skillPoint);
        OnlineSettings.SetIntProperty(OnlineSettings.KEY_STARCOUNT, this.starCount);
        OnlineSettings.SetIntProperty(OnlineSettings.KEY_EXAMPASSCOUNT, this.examPassCount);
        OnlineSettings.SetIntProperty(OnlineSettings.KEY_COINCOUNT, this.coinCount);
        OnlineSettings.SetIntProperty(OnlineSettings.KEY_N2OCOUNT, this.n2oCount);
        OnlineSettings.SetIntProperty(OnlineSettings.KEY_SMSPAY, this.smsPay);
        OnlineSettings.SetIntProperty(OnlineSettings.KEY_THIRDPAY, this.thirdPay);

        // Arrays are flattened first, so [4,9] is stored as "4,9" and a null or empty array is
        // passed as null.
        OnlineSettings.SetStringProperty(OnlineSettings.KEY_CARIDS, FormatINTArray(this.carIds));
        OnlineSettings.SetStringProperty(OnlineSettings.KEY_PAINTIDS, FormatINTArray(this.paintIds));

        OnlineSettings.SetIntProperty(OnlineSettings.KEY_WEALTH, this.wealth);
		OnlineSettings.SetStringProperty(OnlineSettings.KEY_MAC, this.mac);
		OnlineSettings.SetStringProperty(OnlineSettings.KEY_GSM, this.gsm);
        OnlineSettings.SetIntProperty(OnlineSettings.KEY_VER, this.ver);        
    }

    /// <summary>
    /// 把用户信息从本地磁盘加载
    /// </summary>
    public void Load()
    {
        // Replaces every field from storage, so values set earlier by Change methods are
        // overwritten.
        this.id = OnlineSettings.UserID;
		this.name = OnlineSettings.GetStringProperty(OnlineSettings.KEY_USERNAME);
		this.icon = OnlineSettings.GetIntProperty(OnlineSettings.KEY_USERICON);
		this.imei = OnlineSettings.GetStringProperty(OnlineSettings.KEY_IMEI);
		this.imsi = OnlineSettings.GetStringProperty(OnlineSettings.KEY_IMSI);

		this.skillPoint = OnlineSettings.GetIntProperty(OnlineSettings.KEY_SKILLPOINT);
		this.starCount = OnlineSettings.GetIntProperty(OnlineSettings.KEY_STARCOUNT);
		this.examPassCount = OnlineSettings.GetIntProperty(OnlineSettings.KEY_EXAMPASSCOUNT);
		this.coinCount = OnlineSettings.GetIntProperty(OnlineSettings.KEY_COINCOUNT);
		this.n2oCount = OnlineSettings.GetIntProperty(OnlineSettings.KEY_N2OCOUNT);
        this.smsPay = OnlineSettings.GetIntProperty(OnlineSettings.KEY_SMSPAY);
		this.thirdPay = OnlineSettings.GetIntProperty(OnlineSettings.KEY_THIRDPAY);

		// Stored strings are split back into arrays, so a stored "4,9" yields [4,9].
		this.carIds = ToINTArray(OnlineSettings.GetStringProperty(OnlineSettings.KEY_CARIDS));
		this.paintIds = ToINTArray(OnlineSettings.GetStringProperty(OnlineSettings.KEY_PAINTIDS));

		this.wealth = OnlineSettings.GetIntProperty(OnlineSettings.KEY_WEALTH);
		this.mac = OnlineSettings.GetStringProperty(OnlineSettings.KEY_MAC);
		this.gsm = OnlineSettings.GetStringProperty(OnlineSettings.KEY_GSM);
		this.ver = OnlineSettings.GetIntProperty(OnlineSettings.KEY_VER);        
    }

    /// <summary>
    /// 格式化整形数组，数据之间用,隔开
    /// </summary>
    private string FormatINTArray(int[] arr)
    {
        // Null and empty input both give null, so an empty array comes back as null after Save and
        // Load.
        if (arr == null || arr.Length == 0)
        {
            return null;
        }

        string text = arr[0].ToString();

        for (int i = 1; i < arr.Length; i++)
        {
            // Each element after the first is appended with a leading comma, so [3,7,9] gives
            // "3,7,9" with no trailing comma.
            text += "," + arr[i];
        }

        return text;
    }

    /// <summary>
    /// 把FormatINTArray格式化的字符串还原成整形数组
    /// </summary>
    private int[] ToINTArray(string data)
    {
        if (data == null)
        {
            return null;
        }

        // Splitting "3,7,9" gives three pieces and so a three-element array.
        string[] arr = data.Split(',');
        int[] intArr = new int[arr.Length];

        for (int i = 0; i < arr.Length; i++)
        {
            // int.Parse throws on any piece that is not an integer, so malformed stored text stops
            // Load with an exception.
            intArr[i] = int.Parse(arr[i]);
        }

        return intArr;
    }

    /// <summary>
    /// 判断两个整形数组是否完全相等
    /// </summary>
    private bool ArrayEquals(int[] arr1, int[] arr2)
    {
        // Null on either side, or differing lengths, count as unequal. Otherwise values are
        // compared position by position, and the first mismatch returns false, so order matters.
        if (arr1 == null || arr2 == null || arr1.Length != arr2.Length)
        {
            return false;
        }

        for (int i = 0; i < arr1.Length; i++)
        {
            if (arr1[i] != arr2[i])
            {
                return false;
            }
        }

        return true;
    }
}
