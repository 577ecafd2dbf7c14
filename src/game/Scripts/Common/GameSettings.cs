using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameSettings
{
    public static string HeroName { get { throw new System.NotImplementedException(); } }
    public static int HeroHead { get { throw new System.NotImplementedException(); } }
    public static int AvatarIndex { get { throw new System.NotImplementedException(); } }
    public static int CountCoin { get { throw new System.NotImplementedException(); } }
    public static int CountN2O { get { throw new System.NotImplementedException(); } }
    public static int ProtocolVer { get { throw new System.NotImplementedException(); } }
    public static string PhoneNumber { get { throw new System.NotImplementedException(); } }
    public static string RealName { get { throw new System.NotImplementedException(); } }
    public static string FirstLaunchTime { get { throw new System.NotImplementedException(); } set { throw new System.NotImplementedException(); } }
    public static int IsFirstGame { get { throw new System.NotImplementedException(); } set { throw new System.NotImplementedException(); } }
    public static string SignInDataTime { get { throw new System.NotImplementedException(); } set { throw new System.NotImplementedException(); } }
    public static int LoginDayCount { get { throw new System.NotImplementedException(); } set { throw new System.NotImplementedException(); } }
    public static int CountSignIn { get { throw new System.NotImplementedException(); } set { throw new System.NotImplementedException(); } }
    public static int CountSigninContinue { get { throw new System.NotImplementedException(); } set { throw new System.NotImplementedException(); } }
    public static int DailyCheckinAutoAlert { get { throw new System.NotImplementedException(); } set { throw new System.NotImplementedException(); } }
    public static bool GravitySensorEnable { get { throw new System.NotImplementedException(); } set { throw new System.NotImplementedException(); } }
    public static int MusicSwitch { get { throw new System.NotImplementedException(); } }
    public static int SoundSwitch { get { throw new System.NotImplementedException(); } }
    public static int ControlWay { get { throw new System.NotImplementedException(); } }
    public static int DriveView { get { throw new System.NotImplementedException(); } }
    public static int MaxRaceLevelPassed { set { throw new System.NotImplementedException(); } }
    public static int IsRated { get { throw new System.NotImplementedException(); } set { throw new System.NotImplementedException(); } }
    public static int HasPopup { get { throw new System.NotImplementedException(); } set { throw new System.NotImplementedException(); } }
    public static int FirstPay { get { throw new System.NotImplementedException(); } set { throw new System.NotImplementedException(); } }
    public static int PayWay { get { throw new System.NotImplementedException(); } set { throw new System.NotImplementedException(); } }
    public static string ChapterNew { get { throw new System.NotImplementedException(); } set { throw new System.NotImplementedException(); } }
    public static int IndexLevelPage { get { throw new System.NotImplementedException(); } set { throw new System.NotImplementedException(); } }
    public static int IndexExamPage { get { throw new System.NotImplementedException(); } set { throw new System.NotImplementedException(); } }
    public static int IndexCarItem { get { throw new System.NotImplementedException(); } set { throw new System.NotImplementedException(); } }
    public static void AddCountCoin(int count) { throw new System.NotImplementedException(); }
    public static bool SubCountCoin(int count) { throw new System.NotImplementedException(); }
    public static void AddCountN2O(int count) { throw new System.NotImplementedException(); }
    public static void AddIndexLevelPage() { throw new System.NotImplementedException(); }
    public static void SubIndexLevelPage() { throw new System.NotImplementedException(); }
    public static void CheckGravitySensor() { throw new System.NotImplementedException(); }
    public static void LoadData() { throw new System.NotImplementedException(); }
}
