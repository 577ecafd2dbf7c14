using System.Collections.Generic;

/// <summary>
/// Builds the racer list for a race. Index 0 is always the hero, and AI cars follow in list order
/// with face index 0.
/// </summary>
public class RaceConfig
{
    public static LevelConfig GetLevelConfig(LevelInfo level, VehicleInfo hero)
    {
        AIInfo[] aiInfos = AIInfoManager.GetAIInfosByLevelId(level.Id);
        VehicleInfo[] vehicles = new VehicleInfo[aiInfos.Length + 1];
        vehicles[0] = hero;
        for (int i = 0; i < aiInfos.Length; i++)
        {
            vehicles[i + 1] = new VehicleInfo(false, aiInfos[i].Name, 0, CarInfoManager.GetCarInfoById(aiInfos[i].CarId));
        }
        LevelConfig config = new LevelConfig();
        config.circles = level.RoundAmount;
        config.vehicles = vehicles;
        // A time limit is set only in time-limit mode. It reads the third entry, so
        // TimeLimitPassStandard needs at least three values.
        if (level.RaceType.Id == ModeInfoData.MODE_TIME_LIMIT)
        {
            config.timeLimit = level.TimeLimitPassStandard[2];
        }
        return config;
    }

    /// <summary>
    /// Award-rank overload: the lap count comes from the match, not from level.RoundAmount, and no
    /// time limit is set. AI cars are looked up by GID.
    /// </summary>
    public static LevelConfig GetLevelConfig(LevelInfo level, VehicleInfo hero, ResponseAIInfo aiInfo, EntityAwardRank match)
    {
        List<EntityAwardRankAIInfo> aiList = aiInfo.aiList;
        VehicleInfo[] vehicles = new VehicleInfo[aiList.Count + 1];
        vehicles[0] = hero;
        for (int i = 0; i < aiList.Count; i++)
        {
            vehicles[i + 1] = new VehicleInfo(false, aiList[i].aiName, 0, CarInfoManager.GetCarInfoByGID(aiList[i].carId.Value));
        }
        LevelConfig config = new LevelConfig();
        config.circles = match.trackLap.Value;
        config.vehicles = vehicles;
        return config;
    }
}
