// Stand-in for the publisher SDK (UDK): exit quits, the game's URL is a setting.
using UnityEngine;

public class UDK
{
    public static void exit()
    {
        Application.Quit();
    }

    public static string GetGameUrl()
    {
        return PlatformUtil.GetSetting("GAME_URL", "market://details?id=com.peldebex.nortavia");
    }
}
