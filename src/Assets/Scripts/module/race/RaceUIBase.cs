using UnityEngine;

public class RaceUIBase : MonoBehaviour
{
    // format 0: "mm:ss.ff" from hundredths of a second
    public static string FormatSeconds(int format, int hundredths)
    {
        return string.Format("{0:D2}:{1:D2}.{2:D2}", hundredths / 6000, hundredths / 100 % 60, hundredths % 100);
    }
}
