using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RaceManager
{
    public static RaceManager instance;
    public static bool IsNormal { get { throw new System.NotImplementedException(); } }
    public static LevelConfig levelConfig;
    public RaceUI raceUI;
    public Racer racer;
}
