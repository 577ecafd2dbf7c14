using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WealthLevelData
{
    public static WealthLevel[] datas;
}
