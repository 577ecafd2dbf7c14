using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RaceGhostManager
{
    public static LevelInfo currentLevelInfo;
    public static void StartNornalLevel(LevelConfig config, VehicleInfo hero, int racerCount, bool isNormal) { throw new System.NotImplementedException(); }
}
