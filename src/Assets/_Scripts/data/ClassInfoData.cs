using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ClassInfoData
{
    public static ClassInfo[] datas;
}
