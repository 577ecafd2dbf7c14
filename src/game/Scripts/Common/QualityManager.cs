/*
 * Samples the frame rate during the first three seconds of Update calls and keeps the lowest and
 * average rates in static fields. When the three seconds are up, it sets quality level 0, 1 or 2
 * from the average. Until then GetQualityLevel returns 2.
 */
using UnityEngine;

// measures the frame rate of the first seconds and picks a quality level from it
public class QualityManager : MonoBehaviour
{
    private const float MEASURE_SECONDS = 3f;

    public static float minimumFPS;
    public static float averageFPS;
    private static int qualityLevel = 2;

    private int frames;
    private float seconds;

    void Update()
    {
        if (seconds >= MEASURE_SECONDS || Time.deltaTime <= 0)
        {
            return;
        }
        float fps = 1 / Time.deltaTime;
        if (frames == 0 || fps < minimumFPS)
        {
            minimumFPS = fps;
        }
        frames++;
        seconds += Time.deltaTime;
        averageFPS = frames / seconds;
        if (seconds >= MEASURE_SECONDS)
        {
            // For example, 90 frames in 3 s average 30 fps, which gives level 1.
            qualityLevel = averageFPS < 20 ? 0 : (averageFPS < 40 ? 1 : 2);
        }
    }

    public static int GetQualityLevel()
    {
        return qualityLevel;
    }
}
