/*
 * Writes analytics events as log lines and uses PlayerPrefs flags to report each named first-time
 * step once while its flag stays stored. Each CheckFirst wrapper passes a fixed step name to
 * CheckFirst, which asks IsFirst and logs a "First" event only when IsFirst says yes.
 * CheckPassEventFirstPass uses the same flag check with its own event and label.
 */
using UnityEngine;

// analytics: the events go to the log; the "first time" events are sent once (flags in PlayerPrefs)
public class UMengConstant
{
    private const string KEY_FIRST = "UMENG_FIRST_";

    public static void OnEvent(string eventId, string label)
    {
        Debug.Log("UMeng event " + eventId + ": " + label);
    }

    public static void Buy(string item, int amount, int price)
    {
        Debug.Log("UMeng buy " + item + " x" + amount + " for " + price);
    }

    // "min_avg" in whole frames per second
    public static string FormatFPS(float minFps, float avgFps)
    {
        // The casts truncate and D2 pads to two digits. For example, 59.7 and 31.2 give "59_31",
        // while 8.9 and 120 give "08_120".
        return string.Format("{0:D2}_{1:D2}", (int)minFps, (int)avgFps);
    }

    public static void FinishLevel(string level)
    {
        Debug.Log("UMeng finish level " + level);
    }

    public static void FailLevel(string level)
    {
        Debug.Log("UMeng fail level " + level);
    }

    public static void SetPlayerLevel(int level)
    {
        Debug.Log("UMeng player level " + level);
    }

    public static void CheckPassEventFirstPass(int levelGid, string failTimes)
    {
        // For level 12 the flag key is UMENG_FIRST_Pass12, and the label reads "12_FirstPass_"
        // followed by failTimes.
        if (IsFirst("Pass" + levelGid))
        {
            OnEvent("Pass", string.Format("{0}_FirstPass_{1}", levelGid, failTimes));
        }
    }

    public static void CheckFirstEndRace(int levelGid)
    {
        // Logs a "First" event labelled with the level id appended, such as EndRace7, in its own
        // flag namespace separate from Pass.
        CheckFirst("EndRace" + levelGid);
    }

    public static void CheckFirstMainView() { CheckFirst("MainView"); }
    public static void CheckFirstVisitMainView() { CheckFirst("VisitMainView"); }
    public static void CheckFirstPersonalView() { CheckFirst("PersonalView"); }
    public static void CheckFirstRankView() { CheckFirst("RankView"); }
    public static void CheckFirstHelpView() { CheckFirst("HelpView"); }
    public static void CheckFirstLevelView() { CheckFirst("LevelView"); }
    public static void CheckFirstClickLevel() { CheckFirst("ClickLevel"); }
    public static void CheckFirstExamView() { CheckFirst("ExamView"); }
    public static void CheckFirstGarageView() { CheckFirst("GarageView"); }
    public static void CheckFirstClickCar() { CheckFirst("ClickCar"); }
    public static void CheckFirstIntoLevel() { CheckFirst("IntoLevel"); }
    public static void CheckFirstIntoCar() { CheckFirst("IntoCar"); }
    public static void CheckFirstClickLoading() { CheckFirst("ClickLoading"); }
    public static void CheckFirstSwitch() { CheckFirst("Switch"); }
    public static void CheckFirstCarUpView() { CheckFirst("CarUpView"); }
    public static void CheckFirstCheckin() { CheckFirst("Checkin"); }

    private static void CheckFirst(string step)
    {
        if (IsFirst(step))
        {
            OnEvent("First", step);
        }
    }

    private static bool IsFirst(string step)
    {
        // A missing key reads as 0, so every step with no stored flag reports once.
        if (PlayerPrefs.GetInt(KEY_FIRST + step, 0) == 1)
        {
            return false;
        }
        // The step is flagged before it is reported, so a second call in the same run already
        // finds 1 and returns false.
        PlayerPrefs.SetInt(KEY_FIRST + step, 1);
        return true;
    }
}
