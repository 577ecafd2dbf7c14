/*
 * Stores online profile values in PlayerPrefs under the OL_ keys and maps missing values to null,
 * so cached request data, the server user id and the user status survive restarts. Also holds
 * shared constants for wealth ratios, paint count and text color tags.
 */
using UnityEngine;

public class OnlineSettings
{
    /// <summary>
    /// Default that PlayerPrefs returns when a key is absent; a stored value equal to it also reads
    /// back as null.
    /// </summary>
    const int NOT_EXISTS = -100000000;

	public const int WEALTH_RATIO_CAR = 1;
	public const int WEALTH_RATIO_PAINT = 1;
	public const int WEALTH_RATIO_COIN = 1;
	public const int WEALTH_RATIO_N2O = 1;
    public const int MAX_PAINT_COUNT = 1000;

    public const string COL_HILI_COLOR = "[FFFF00]";
    public const string COL_HEADER_COLOR = "[949494]";

    public const string KEY_USER_STATUS = "OL_STATUS";
    public const string KEY_USERID = "OL_USERID";
    public const string KEY_USERNAME = "OL_USERNAME";
    public const string KEY_USERICON = "OL_ICON";
    public const string KEY_IMEI = "OL_IMEI";
    public const string KEY_IMSI = "OL_IMSI";
    public const string KEY_SKILLPOINT = "OL_SKILLPOINT";
    public const string KEY_STARCOUNT = "OL_STARCOUNT";
    public const string KEY_EXAMPASSCOUNT = "OL_EXAMPASSCOUNT";
    public const string KEY_CARIDS = "OL_CARIDS";
    public const string KEY_COINCOUNT = "OL_COINCOUNT";
    public const string KEY_N2OCOUNT = "OL_N2OCOUNT";
    public const string KEY_PAINTIDS = "OL_PAINTIDS";
	public const string KEY_SMSPAY = "OL_SMSPAY";
	public const string KEY_THIRDPAY = "OL_THIRDPAY";
	public const string KEY_WEALTH = "OL_WEALTH";
	public const string KEY_MAC = "OL_MAC";
	public const string KEY_GSM = "OL_GSM";
	public const string KEY_VER = "OL_VER";

    /// <summary>
    /// A null value is ignored rather than stored, so these setters cannot clear a key.
    /// </summary>
    public static void SetIntProperty(string name, int? v)
    {
        if (v != null)
        {
            PlayerPrefs.SetInt(name, (int) v);
        }
    }

    public static int? GetIntProperty(string name)
    {
        int value = PlayerPrefs.GetInt(name, NOT_EXISTS);
        return value == NOT_EXISTS ? null : (int?)value;
    }

    public static void SetStringProperty(string name, string v)
    {
        if (v != null)
        {
            PlayerPrefs.SetString(name, v);
        }
    }

    /// <summary>
    /// PlayerPrefs returns an empty string for a missing key, and an empty stored string is handled
    /// the same way: both become null.
    /// </summary>
    public static string GetStringProperty(string name)
    {
        string v = PlayerPrefs.GetString(name);
        return v.Length < 1 ? null : v;
    }

    /// <summary>
    /// True only when the stored status is -1; having no stored status counts as not blacklisted.
    /// </summary>
    public static bool IsBlackUser()
    {
        int? status = GetIntProperty(KEY_USER_STATUS);
        return status == -1;
    }

    public static int? UserID
    {
        get { return GetIntProperty(KEY_USERID); }
        set { SetIntProperty(KEY_USERID, value); }
    }
}
