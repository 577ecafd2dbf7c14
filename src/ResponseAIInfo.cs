/*
 * Builds an AIInfoMatch from one entry of the AI ranking list. GetAIInfoMatchById resolves the
 * entry's car, paint and level through CarInfoManager and PaintInfoManager. It adds values that
 * depend only on the list position from the private helpers, then attaches a RoleInfoMatch named
 * after the entry.
 */
using System;
using System.Collections.Generic;

public class ResponseAIInfo : ResponseQueryBase
{
    public List<EntityAwardRankAIInfo> aiList
    {
        get;
        set;
    }

    private int GetRotate(int index)
    {
        // Integer division halves the crash count before the floor of 5 applies, so crashCount 6
        // gives 7 and crashCount 12 gives 4, raised to 5.
        int rotate = 10 - aiList[index].crashCount.Value / 2;

        if (rotate < 5)
        {
            rotate = 5;
        }

        return rotate;
    }

    private int GetGroup(int index)
    {
        // Positions 0–1 map to 2, positions 2–4 to 1, and every later position to 0.
        if (index <= 1)
        {
            return 2;
        }
        else if (index <= 4)
        {
            return 1;
        }

        return 0;
    }

    private int GetCompensate(int index)
    {
        if (index <= 4)
        {
            return 0;
        }

        return -1;
    }

    private string GetRhythmType(int index)
    {
        if (index == 1 || index == 3)
        {
            return "Surpass";
        }
        else if (index == 0 || index == 2 || index == 5)
        {
            return "Stale";
        }

        return "Lead";
    }

    public AIInfoMatch GetAIInfoMatchById(int index)
    {
        // A null list or an out-of-range index returns null rather than throwing, so callers must
        // check the result.
        if (index < 0 || aiList == null || index >= aiList.Count)
        {
            return null;
        }

        // Both ids are offset by list position, so index 2 gives npcId 443 and weaponId 23444.
        int npcId = 441 + index;
        int weaponId = 23442 + index;
        int robotType = 0;
        int nitrousNum = 8;
        int carId = CarInfoManager.GetCarIdByGID(aiList[index].carId.Value);
        int carPaintId = PaintInfoManager.GetPaintIdByGid(aiList[index].carPaint.Value);
        int group = GetGroup(index);
        int compensate = GetCompensate(index);
        string rhythmType = GetRhythmType(index);
        int rotate = GetRotate(index);
        int nitrousCount = aiList[index].n2oCount.Value;
        int maxSpeed = CarInfoManager.GetCarMaxSpeed(carId, aiList[index].carLevel.Value);
        int carAccele = CarInfoManager.GetCarAccele(carId, aiList[index].carLevel.Value);

        AIInfoMatch info = new AIInfoMatch(npcId, weaponId, robotType, nitrousNum, carId, carPaintId, group,
                                             compensate, rotate, nitrousCount, rhythmType, 0, 0, 0, maxSpeed,
                                             carAccele);

        RoleInfoMatch roleInfo = new RoleInfoMatch();
        roleInfo.SetName(aiList[index].aiName);
        info.SetRoleInfo(roleInfo);

        return info;
    }
}
