using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UMengConstant
{
    public static void OnEvent(string eventId, string label) { throw new System.NotImplementedException(); }
    public static void Buy(string item, int amount, int price) { throw new System.NotImplementedException(); }
    public static string FormatFPS(float minFps, float avgFps) { throw new System.NotImplementedException(); }
    public static void FinishLevel(string level) { throw new System.NotImplementedException(); }
    public static void FailLevel(string level) { throw new System.NotImplementedException(); }
    public static void SetPlayerLevel(int level) { throw new System.NotImplementedException(); }
    public static void CheckPassEventFirstPass(int levelGid, string failTimes) { throw new System.NotImplementedException(); }
    public static void CheckFirstEndRace(int levelGid) { throw new System.NotImplementedException(); }
    public static void CheckFirstMainView() { throw new System.NotImplementedException(); }
    public static void CheckFirstVisitMainView() { throw new System.NotImplementedException(); }
    public static void CheckFirstPersonalView() { throw new System.NotImplementedException(); }
    public static void CheckFirstRankView() { throw new System.NotImplementedException(); }
    public static void CheckFirstHelpView() { throw new System.NotImplementedException(); }
    public static void CheckFirstLevelView() { throw new System.NotImplementedException(); }
    public static void CheckFirstClickLevel() { throw new System.NotImplementedException(); }
    public static void CheckFirstExamView() { throw new System.NotImplementedException(); }
    public static void CheckFirstGarageView() { throw new System.NotImplementedException(); }
    public static void CheckFirstClickCar() { throw new System.NotImplementedException(); }
    public static void CheckFirstIntoLevel() { throw new System.NotImplementedException(); }
    public static void CheckFirstIntoCar() { throw new System.NotImplementedException(); }
    public static void CheckFirstClickLoading() { throw new System.NotImplementedException(); }
    public static void CheckFirstSwitch() { throw new System.NotImplementedException(); }
    public static void CheckFirstCarUpView() { throw new System.NotImplementedException(); }
    public static void CheckFirstCheckin() { throw new System.NotImplementedException(); }
}
