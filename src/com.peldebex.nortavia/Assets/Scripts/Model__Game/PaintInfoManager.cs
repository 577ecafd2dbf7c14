using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PaintInfoManager
{
    public static PaintInfo[] GetPaintList(int carId) { throw new System.NotImplementedException(); }
    public static int GetPaintIdByGid(int gid) { throw new System.NotImplementedException(); }
    public static int[] GetUnlockedPaints() { throw new System.NotImplementedException(); }
    public static bool IsAllPaintUnlocked() { throw new System.NotImplementedException(); }
    public static void UnlockAll(AbstractController parent, UIEventListener.VoidDelegate delAfterSuccess) { throw new System.NotImplementedException(); }
    public static void UnlockAllImmediately(string msg) { throw new System.NotImplementedException(); }
}
