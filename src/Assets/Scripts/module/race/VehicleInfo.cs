using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class VehicleInfo
{
    public VehicleInfo(bool isHero, string namePlayer, int head, CarInfo carInfo) { throw new System.NotImplementedException(); }
    public bool isHero;
    public string namePlayer;
    public string carName;
    public int carId;
    public CarInfo carInfo;
}
