using UnityEngine;

public class RaceUIBase : MonoBehaviour
{
    // format 0: "mm:ss.ff" from hundredths of a second
    public static string FormatSeconds(int format, int hundredths)
    {
        return Utils.ConvertTime2String(hundredths / 100f);
    }
}
