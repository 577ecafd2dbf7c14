/*
 * Reads and writes the player's settings and progress through static properties. Each property is
 * backed by one PlayerPrefs key, with a default returned when the key is absent. In this class,
 * the coin and N2O counts have no setters. They change only through AddCountCoin, SubCountCoin and
 * AddCountN2O, which read the current count and write the new total. The level-page index is
 * bounded by the exam chapter, and LoadData initialises the car list.
 */
using UnityEngine;

// the player's state, kept in PlayerPrefs
public class GameSettings
{
    /// <summary>
    /// These key strings are what PlayerPrefs stores; renaming one loses any value already saved
    /// under the old key.
    /// </summary>
    private const string KEY_HERO_NAME = "HeroName";
    private const string KEY_AVATAR_INDEX = "AvatarIndex";
    private const string KEY_COUNT_COIN = "CountCoin";
    private const string KEY_COUNT_N2O = "CountN2O";
    private const string KEY_PHONE_NUMBER = "PhoneNumber";
    private const string KEY_REAL_NAME = "RealName";
    private const string KEY_FIRST_LAUNCH_TIME = "FirstLaunchTime";
    private const string KEY_IS_FIRST_GAME = "IsFirstGame";
    private const string KEY_SIGNIN_DATA_TIME = "SignInDataTime";
    private const string KEY_LOGIN_DAY_COUNT = "LoginDayCount";
    private const string KEY_COUNT_SIGNIN = "CountSignIn";
    private const string KEY_COUNT_SIGNIN_CONTINUE = "CountSigninContinue";
    private const string KEY_DAILY_CHECKIN_AUTO_ALERT = "DailyCheckinAutoAlert";
    private const string KEY_GRAVITY_SENSOR_ENABLE = "GravitySensorEnable";
    private const string KEY_MUSIC_SWITCH = "MusicSwitch";
    private const string KEY_SOUND_SWITCH = "SoundSwitch";
    private const string KEY_CONTROL_WAY = "ControlWay";
    private const string KEY_DRIVE_VIEW = "DriveView";
    private const string KEY_MAX_RACE_LEVEL_PASSED = "MaxRaceLevelPassed";
    private const string KEY_IS_RATED = "IsRated";
    private const string KEY_HAS_POPUP = "HasPopup";
    private const string KEY_FIRST_PAY = "FirstPay";
    private const string KEY_PAY_WAY = "PayWay";
    private const string KEY_CHAPTER_NEW = "ChapterNew";
    private const string KEY_INDEX_LEVEL_PAGE = "IndexLevelPage";
    private const string KEY_INDEX_EXAM_PAGE = "IndexExamPage";
    private const string KEY_INDEX_CAR_ITEM = "IndexCarItem";

    // first-launch values
    private const string DEFAULT_HERO_NAME = "Player";
    private const int DEFAULT_COUNT_COIN = 1000;
    private const int DEFAULT_COUNT_N2O = 3;
    private const int DEFAULT_LOGIN_DAY_COUNT = 30;

    public static string HeroName
    {
        // Until a name is saved this returns DEFAULT_HERO_NAME, so it is never empty unless an
        // empty name was saved.
        get { return PlayerPrefs.GetString(KEY_HERO_NAME, DEFAULT_HERO_NAME); }
        set { PlayerPrefs.SetString(KEY_HERO_NAME, value); }
    }

    // the hero's head in a race is the avatar
    public static int HeroHead
    {
        get { return AvatarIndex; }
    }

    public static int AvatarIndex
    {
        // Defaults to 0, the avatar that DrawerAvatar shows as Avatar_0.
        get { return PlayerPrefs.GetInt(KEY_AVATAR_INDEX, 0); }
        set { PlayerPrefs.SetInt(KEY_AVATAR_INDEX, value); }
    }

    public static int CountCoin
    {
        // A fresh install reads 1000 coins. The default is not written, so it applies until the
        // first add or subtract.
        get { return PlayerPrefs.GetInt(KEY_COUNT_COIN, DEFAULT_COUNT_COIN); }
    }

    public static int CountN2O
    {
        get { return PlayerPrefs.GetInt(KEY_COUNT_N2O, DEFAULT_COUNT_N2O); }
    }

    // protocol version of the online requests
    public static int ProtocolVer
    {
        // Fixed at 1, not stored in PlayerPrefs.
        get { return 1; }
    }

    public static string PhoneNumber
    {
        get { return PlayerPrefs.GetString(KEY_PHONE_NUMBER, string.Empty); }
        set { PlayerPrefs.SetString(KEY_PHONE_NUMBER, value); }
    }

    public static string RealName
    {
        get { return PlayerPrefs.GetString(KEY_REAL_NAME, string.Empty); }
        set { PlayerPrefs.SetString(KEY_REAL_NAME, value); }
    }

    public static string FirstLaunchTime
    {
        get { return PlayerPrefs.GetString(KEY_FIRST_LAUNCH_TIME, string.Empty); }
        set { PlayerPrefs.SetString(KEY_FIRST_LAUNCH_TIME, value); }
    }

    public static int IsFirstGame
    {
        // Defaults to 1, so a never-played install reads as its first game until something sets
        // it.
        get { return PlayerPrefs.GetInt(KEY_IS_FIRST_GAME, 1); }
        set { PlayerPrefs.SetInt(KEY_IS_FIRST_GAME, value); }
    }

    // the day of the last sign-in; never signed in: long ago
    public static string SignInDataTime
    {
        // The default is DateTime.MinValue turned into a string in the current culture's format.
        get { return PlayerPrefs.GetString(KEY_SIGNIN_DATA_TIME, System.DateTime.MinValue.ToString()); }
        set { PlayerPrefs.SetString(KEY_SIGNIN_DATA_TIME, value); }
    }

    public static int LoginDayCount
    {
        get { return PlayerPrefs.GetInt(KEY_LOGIN_DAY_COUNT, DEFAULT_LOGIN_DAY_COUNT); }
        set { PlayerPrefs.SetInt(KEY_LOGIN_DAY_COUNT, value); }
    }

    public static int CountSignIn
    {
        get { return PlayerPrefs.GetInt(KEY_COUNT_SIGNIN, 0); }
        set { PlayerPrefs.SetInt(KEY_COUNT_SIGNIN, value); }
    }

    public static int CountSigninContinue
    {
        get { return PlayerPrefs.GetInt(KEY_COUNT_SIGNIN_CONTINUE, 0); }
        set { PlayerPrefs.SetInt(KEY_COUNT_SIGNIN_CONTINUE, value); }
    }

    // 1 on, -1 off
    public static int DailyCheckinAutoAlert
    {
        get { return PlayerPrefs.GetInt(KEY_DAILY_CHECKIN_AUTO_ALERT, 1); }
        set { PlayerPrefs.SetInt(KEY_DAILY_CHECKIN_AUTO_ALERT, value); }
    }

    public static bool GravitySensorEnable
    {
        // Stored as 1 or 0; any other stored value reads as false.
        get { return PlayerPrefs.GetInt(KEY_GRAVITY_SENSOR_ENABLE, 0) == 1; }
        set { PlayerPrefs.SetInt(KEY_GRAVITY_SENSOR_ENABLE, value ? 1 : 0); }
    }

    // 1 on, 0 off
    public static int MusicSwitch
    {
        // Defaults to 1, so music plays until the player turns it off; AudioUtil compares against
        // exactly 1.
        get { return PlayerPrefs.GetInt(KEY_MUSIC_SWITCH, 1); }
        set { PlayerPrefs.SetInt(KEY_MUSIC_SWITCH, value); }
    }

    public static int SoundSwitch
    {
        // Same rule as MusicSwitch: sound effects play only while this is 1.
        get { return PlayerPrefs.GetInt(KEY_SOUND_SWITCH, 1); }
        set { PlayerPrefs.SetInt(KEY_SOUND_SWITCH, value); }
    }

    // 0 gravity sensor, 1 touch
    public static int ControlWay
    {
        get { return PlayerPrefs.GetInt(KEY_CONTROL_WAY, 0); }
        set { PlayerPrefs.SetInt(KEY_CONTROL_WAY, value); }
    }

    // 0 near, 1 far
    public static int DriveView
    {
        get { return PlayerPrefs.GetInt(KEY_DRIVE_VIEW, 0); }
        set { PlayerPrefs.SetInt(KEY_DRIVE_VIEW, value); }
    }

    public static int MaxRaceLevelPassed
    {
        set { PlayerPrefs.SetInt(KEY_MAX_RACE_LEVEL_PASSED, value); }
    }

    public static int IsRated
    {
        get { return PlayerPrefs.GetInt(KEY_IS_RATED, 0); }
        set { PlayerPrefs.SetInt(KEY_IS_RATED, value); }
    }

    public static int HasPopup
    {
        get { return PlayerPrefs.GetInt(KEY_HAS_POPUP, 0); }
        set { PlayerPrefs.SetInt(KEY_HAS_POPUP, value); }
    }

    // 1 until the first payment
    public static int FirstPay
    {
        get { return PlayerPrefs.GetInt(KEY_FIRST_PAY, 1); }
        set { PlayerPrefs.SetInt(KEY_FIRST_PAY, value); }
    }

    public static int PayWay
    {
        get { return PlayerPrefs.GetInt(KEY_PAY_WAY, 1); }
        set { PlayerPrefs.SetInt(KEY_PAY_WAY, value); }
    }

    public static string ChapterNew
    {
        get { return PlayerPrefs.GetString(KEY_CHAPTER_NEW, string.Empty); }
        // A null value is stored as an empty string, which also matches the getter's default.
        set { PlayerPrefs.SetString(KEY_CHAPTER_NEW, value == null ? string.Empty : value); }
    }

    public static int IndexLevelPage
    {
        get { return PlayerPrefs.GetInt(KEY_INDEX_LEVEL_PAGE, 0); }
        set { PlayerPrefs.SetInt(KEY_INDEX_LEVEL_PAGE, value); }
    }

    public static int IndexExamPage
    {
        get { return PlayerPrefs.GetInt(KEY_INDEX_EXAM_PAGE, 0); }
        set { PlayerPrefs.SetInt(KEY_INDEX_EXAM_PAGE, value); }
    }

    public static int IndexCarItem
    {
        get { return PlayerPrefs.GetInt(KEY_INDEX_CAR_ITEM, 0); }
        set { PlayerPrefs.SetInt(KEY_INDEX_CAR_ITEM, value); }
    }

    public static void AddCountCoin(int count)
    {
        // Read-modify-write on the stored total: with 1000 coins, AddCountCoin(300) stores 1300. A
        // negative count subtracts with no floor.
        PlayerPrefs.SetInt(KEY_COUNT_COIN, CountCoin + count);
    }

    // takes the coins if there are enough
    public static bool SubCountCoin(int count)
    {
        // Refuses without changing anything when the balance is short: with 200 coins,
        // SubCountCoin(300) returns false and leaves 200.
        if (CountCoin < count)
        {
            return false;
        }
        PlayerPrefs.SetInt(KEY_COUNT_COIN, CountCoin - count);
        return true;
    }

    public static void AddCountN2O(int count)
    {
        // Same pattern as AddCountCoin: starting from the default 3, AddCountN2O(3) stores 6.
        PlayerPrefs.SetInt(KEY_COUNT_N2O, CountN2O + count);
    }

    public static void AddIndexLevelPage()
    {
        // the level pages are the chapters before the exam chapter
        if (IndexLevelPage < LevelInfoManager.GetExamChapter().Id - 1)
        {
            // With an exam chapter Id of 5, pages run from 0 to 4. At 4 the increment is skipped,
            // so the index never passes Id - 1.
            IndexLevelPage = IndexLevelPage + 1;
        }
    }

    public static void SubIndexLevelPage()
    {
        // Stops at 0, so repeated calls never make the page negative.
        if (IndexLevelPage > 0)
        {
            IndexLevelPage = IndexLevelPage - 1;
        }
    }

    // a device without a gravity sensor reads no acceleration
    public static void CheckGravitySensor()
    {
        // Turns the sensor flag on once any nonzero acceleration is read, and never turns it back
        // off here. Vector3.Equals compares exactly, so even a tiny reading counts.
        if (!GravitySensorEnable && !new Vector3(0, 0, 0).Equals(Input.acceleration))
        {
            GravitySensorEnable = true;
        }
    }

    // the car lists, made once: they outlive a restart in the same process
    public static void LoadData()
    {
        // An empty car list is the only trigger for Init, so a call after the list is filled does
        // nothing.
        if (CarInfoManager.GetCarList().Count == 0)
        {
            CarInfoManager.Init();
        }
    }
}
