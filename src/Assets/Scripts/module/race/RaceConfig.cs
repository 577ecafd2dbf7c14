using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RaceConfig
{
    public static LevelConfig GetLevelConfig(LevelInfo level, VehicleInfo hero) { throw new System.NotImplementedException(); }
    public static LevelConfig GetLevelConfig(LevelInfo level, VehicleInfo hero, ResponseAIInfo aiInfo, EntityAwardRank match) { throw new System.NotImplementedException(); }
}
