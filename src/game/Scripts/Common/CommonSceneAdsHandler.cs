using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CommonSceneAdsHandler
{
    public static CommonSceneAdsHandler instance;
    public UIEventListener.VoidDelegate delRefresh;
    public void OnVideoConfirm(GameObject go) { throw new System.NotImplementedException(); }
    public void OnFreeN2OConfirm(GameObject go) { throw new System.NotImplementedException(); }
}
