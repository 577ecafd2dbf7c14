using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RaceRegister
{
    public VehicleInfo vehicle;
    public int standing;
    public int finishedStatus;
    public float totalTime;
    public bool isFinishedLaps;
    public RaceRegister.LapInfo[] laps;
    public int TotalN2OFireCount { get { throw new System.NotImplementedException(); } }
    public int TotalCrashRoadCount { get { throw new System.NotImplementedException(); } }
    public class LapInfo
    {
        public float time;
        public int n2oFireCount;
        public int crashRoadSideCount;
    }
}
