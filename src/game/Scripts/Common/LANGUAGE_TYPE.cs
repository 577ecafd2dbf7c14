using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LANGUAGE_TYPE
{
    public const int CHINESE_SIMPLIFIED = 0;
}
