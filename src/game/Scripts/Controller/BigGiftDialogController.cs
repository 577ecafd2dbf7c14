using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BigGiftDialogController
{
    public void SetOnGiftGotHandler(UIEventListener.VoidDelegate handler) { throw new System.NotImplementedException(); }
    public void Remove() { throw new System.NotImplementedException(); }
}
