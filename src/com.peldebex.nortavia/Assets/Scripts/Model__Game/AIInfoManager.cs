using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AIInfoManager
{
    public static AIInfo[] GetAIInfosByLevelId(int levelId) { throw new System.NotImplementedException(); }
}
