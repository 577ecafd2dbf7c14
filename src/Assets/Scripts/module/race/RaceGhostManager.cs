/*
 * Puts the race config and the normal-or-replay mode into RaceManager's statics, then loads the
 * Loading scene.
 */
using UnityEngine;

public class RaceGhostManager
{
    public static LevelInfo currentLevelInfo;

    public static void StartNornalLevel(LevelConfig config, VehicleInfo hero, int racerCount, bool isNormal)
    {
        RaceManager.levelConfig = config;
        RaceManager.isNormal = isNormal;
        Application.LoadLevel("Loading");
    }
}
