using UnityEngine;

public class RaceGhostManager
{
    public static LevelInfo currentLevelInfo;

    // racerCount: the player and the rivals of config.vehicles
    public static void StartNornalLevel(LevelConfig config, VehicleInfo hero, int racerCount, bool isNormal)
    {
        config.vehicles[0] = hero;
        RaceManager.levelConfig = config;
        RaceManager.isNormal = isNormal;
        Application.LoadLevel("Loading");
    }
}
