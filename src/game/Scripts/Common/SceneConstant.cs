using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SceneConstant
{
    public static bool isAwardRank;
    public static int SceneLast;
    public static CommonController CommonController { get { throw new System.NotImplementedException(); } }
    public static void ShowCommonScene(int sceneIndex) { throw new System.NotImplementedException(); }
    public static void ReplaceScene(AbstractController current, int from, int to) { throw new System.NotImplementedException(); }
}
