using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UDK
{
    public static void exit() { throw new System.NotImplementedException(); }
    public static string GetGameUrl() { throw new System.NotImplementedException(); }
}
