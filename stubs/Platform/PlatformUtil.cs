// Stand-in for the device/publisher SDK bridge (PlatformUtil): device ids and channels from settings, push settings kept, a rewarded video that plays at once, no ads shown.
using System;
using UnityEngine;

public class PlatformUtil
{
    // PlayerPrefs key the billing stand-in sets once the remove-ads item (ShopInfoData.datas[2]) is paid
    public const string KEY_REMOVE_ADS_PAID = "PAY_PAID_2";
    public const string VIDEO_PAGE = "video";

    private static PlatformUtil instance;

    public static PlatformUtil Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new PlatformUtil();
            }
            return instance;
        }
    }

    // a setting: the environment variable D2_<name>, else the PlayerPrefs string D2_<name>, else the default
    public static string GetSetting(string name, string defaultValue)
    {
        string value = Environment.GetEnvironmentVariable("D2_" + name);
        if (!string.IsNullOrEmpty(value))
        {
            return value;
        }
        return PlayerPrefs.GetString("D2_" + name, defaultValue);
    }

    public string Sys_GetIMEI() { return GetSetting("IMEI", "000000000000000"); }
    public string Sys_GetIMSI() { return GetSetting("IMSI", "000000000000000"); }
    public string Sys_GetMAC() { return GetSetting("MAC", "00:00:00:00:00:00"); }
    public string Sys_GetGSM() { return GetSetting("GSM", "0"); }
    public string Sys_GetSign() { return GetSetting("SIGN", "0"); }
    public string Sys_GetVersionName() { return GetSetting("VERSION", "1.0.0"); }
    public int Pay_GetPluginID() { return int.Parse(GetSetting("PAY_PLUGIN_ID", "1")); }
    public string Pay_GetWMChannelID() { return GetSetting("WM_CHANNEL", "0"); }
    public string Pay_GetUMengChannelID() { return GetSetting("UMENG_CHANNEL", "0"); }

    // the host is never started from a push notification
    public bool Push_LaunchedFromPush() { return false; }

    public void Push_Signin()
    {
        Debug.Log("Push: signed in");
    }

    public void Push_SetNeedPush(bool need)
    {
        PlayerPrefs.SetInt("PUSH_NEED", need ? 1 : 0);
        Debug.Log("Push: need push " + need);
    }

    public void Push_SetSigninCount(int count)
    {
        PlayerPrefs.SetInt("PUSH_SIGNIN_COUNT", count);
        Debug.Log("Push: sign-in count " + count);
    }

    public void Push_SetSigninType(string type)
    {
        PlayerPrefs.SetString("PUSH_SIGNIN_TYPE", type);
        Debug.Log("Push: sign-in type " + type);
    }

    public static bool NeedShowMoreGames() { return false; }

    public static void ShowMoreGames()
    {
        Debug.Log("Ads: more games");
    }

    public static void QX_ShowWelcome()
    {
        Debug.Log("Ads: welcome");
    }

    public static bool QX_HasVideo() { return true; }

    // the video plays at once and rewards
    public static void QX_ShowVideo(MadEventHandler handler)
    {
        Debug.Log("Ads: video played");
        handler.OnAdRewarded(VIDEO_PAGE);
        handler.OnAdClosed(VIDEO_PAGE);
    }

    public static void QX_ShowInterstitial(string page)
    {
        if (!DonotShowAds())
        {
            Debug.Log("Ads: interstitial " + page);
        }
    }

    public static bool DonotShowAds()
    {
        return PlayerPrefs.GetInt(KEY_REMOVE_ADS_PAID, 0) == 1;
    }
}
