/*
 * Keeps the lowest frame rate seen and the mean rate since Start in static fields for other code
 * to read.
 */
using UnityEngine;

// frame rate of the race, from the frames' Time.deltaTime
public class FPSCounter2 : MonoBehaviour
{
    public static float minimumFPS;
    public static float averageFPS;

    private int frames;
    private float seconds;

    void Start()
    {
        minimumFPS = 0;
        averageFPS = 0;
    }

    void Update()
    {
        if (Time.deltaTime <= 0)
        {
            return;
        }
        float fps = 1 / Time.deltaTime;
        // The first frame sets the minimum outright, since the minimum starts at 0 and no real
        // rate would be lower.
        if (frames == 0 || fps < minimumFPS)
        {
            minimumFPS = fps;
        }
        frames++;
        seconds += Time.deltaTime;
        // The average is frames over total seconds: 3 frames over 0.1 s gives 30.
        averageFPS = frames / seconds;
    }
}
