using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlatformUtil
{
    public static PlatformUtil Instance { get { throw new System.NotImplementedException(); } }
    public string Sys_GetIMEI() { throw new System.NotImplementedException(); }
    public string Sys_GetIMSI() { throw new System.NotImplementedException(); }
    public string Sys_GetMAC() { throw new System.NotImplementedException(); }
    public string Sys_GetGSM() { throw new System.NotImplementedException(); }
    public string Sys_GetSign() { throw new System.NotImplementedException(); }
    public string Sys_GetVersionName() { throw new System.NotImplementedException(); }
    public int Pay_GetPluginID() { throw new System.NotImplementedException(); }
    public string Pay_GetWMChannelID() { throw new System.NotImplementedException(); }
    public string Pay_GetUMengChannelID() { throw new System.NotImplementedException(); }
    public bool Push_LaunchedFromPush() { throw new System.NotImplementedException(); }
    public void Push_Signin() { throw new System.NotImplementedException(); }
    public void Push_SetNeedPush(bool need) { throw new System.NotImplementedException(); }
    public void Push_SetSigninCount(int count) { throw new System.NotImplementedException(); }
    public void Push_SetSigninType(string type) { throw new System.NotImplementedException(); }
    public static bool NeedShowMoreGames() { throw new System.NotImplementedException(); }
    public static void ShowMoreGames() { throw new System.NotImplementedException(); }
    public static void QX_ShowWelcome() { throw new System.NotImplementedException(); }
    public static bool QX_HasVideo() { throw new System.NotImplementedException(); }
    public static void QX_ShowVideo(MadEventHandler handler) { throw new System.NotImplementedException(); }
    public static void QX_ShowInterstitial(string page) { throw new System.NotImplementedException(); }
    public static bool DonotShowAds() { throw new System.NotImplementedException(); }
}
