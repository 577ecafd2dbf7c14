using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NewItemLevelWidget
{
    public static NewItemLevelWidget Create(GameObject parent, int index, AbstractController controller, CommonController commonController, LevelInfo info, UIEventListener.VoidDelegate delShowCarSelect) { throw new System.NotImplementedException(); }
    public void UpdateInfo() { throw new System.NotImplementedException(); }
}
