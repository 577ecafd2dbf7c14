using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Utils
{
    public static string ConvertTime2String(float seconds) { throw new System.NotImplementedException(); }
    public static byte[] ConvertString2Bytes(string s, bool compress) { throw new System.NotImplementedException(); }
    public static string ConvertBytes2String(byte[] bytes, bool compress) { throw new System.NotImplementedException(); }
}
