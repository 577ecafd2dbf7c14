using UnityEngine;

// the "RestartGame" scene: the race again with the current level and car
public class RestartGameController : MonoBehaviour
{
    void Start()
    {
        LevelInfo level = RaceGhostManager.currentLevelInfo;
        VehicleInfo player = new VehicleInfo(true, GameSettings.HeroName, GameSettings.HeroHead,
                                             CarInfoManager.GetCurrentCarInfo());
        LevelConfig config = RaceConfig.GetLevelConfig(level, player);
        RaceGhostManager.StartNornalLevel(config, player, config.vehicles.Length, true);
    }
}
