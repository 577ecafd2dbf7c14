using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AIInfoMatch
{
    public AIInfoMatch(int npcId, int weaponId, int robotType, int nitrousNum, int carId, int carPaintId, int group, int compensate, int rotate, int nitrousCount, string rhythmType, int a, int b, int c, int maxSpeed, int carAccele) { throw new System.NotImplementedException(); }
    public void SetRoleInfo(RoleInfoMatch roleInfo) { throw new System.NotImplementedException(); }
}
