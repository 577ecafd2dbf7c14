using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ItemSignInWidget
{
    public static ItemSignInWidget Create(GameObject parent, int index, UIEventListener.VoidDelegate delSignIn, int signInCount, bool isObtained) { throw new System.NotImplementedException(); }
    public void SetStateGetted() { throw new System.NotImplementedException(); }
}
