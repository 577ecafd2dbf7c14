using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ChapterInfoData
{
    public static ChapterInfo[] datas;
}
