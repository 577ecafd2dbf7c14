using UnityEngine;

// the "RestartGame" scene: the race again with the current level and car
public class RestartGameController : MonoBehaviour
{
    void Start()
    {
        LevelInfo level = RaceGhostManager.currentLevelInfo;
        VehicleInfo player = new VehicleInfo(true, GameSettings.HeroName, GameSettings.HeroHead,
                                             CarInfoManager.GetCurrentCarInfo());
        AIInfo[] infos = AIInfoManager.GetAIInfosByLevelId(level.Id);
        RaceGhostManager.StartNornalLevel(RaceConfig.GetLevelConfig(level, player), player, infos.Length + 1, true);
    }
}
