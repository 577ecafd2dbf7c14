using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NewHelpController
{
    public static AbstractController Create(UIEventListener.VoidDelegate delBack) { throw new System.NotImplementedException(); }
}
