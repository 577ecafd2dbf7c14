using UnityEngine;

public class Constant
{
    public delegate void VoidObjectDelegate(object request, object response, int error);
    public delegate void VoidVoidDelegate();
    public delegate void VoidStringDelegate(string msg);

    // the screens are designed for 1920x1080
    public const float DESIGN_WIDTH = 1920f;
    public const float DESIGN_HEIGHT = 1080f;

    // days the game may be played, counted from the first launch
    public const int TRIAL_DAYS = 30;

    public static float ratioWidth
    {
        get { return Screen.width / DESIGN_WIDTH; }
    }

    public static float ratioHeight
    {
        get { return Screen.height / DESIGN_HEIGHT; }
    }

    // true once the trial period has run out (or the first launch time cannot be trusted)
    public static bool IsDeadTime()
    {
        string firstLaunch = GameSettings.FirstLaunchTime;
        if (string.IsNullOrEmpty(firstLaunch))
        {
            return false;
        }
        double firstSeconds;
        if (!double.TryParse(firstLaunch, out firstSeconds))
        {
            return true;
        }
        double nowSeconds = new System.TimeSpan(System.DateTime.Now.Ticks).TotalSeconds;
        double passed = nowSeconds - firstSeconds;
        return !(passed >= 0 && passed <= TRIAL_DAYS * 24 * 3600.0);
    }
}
