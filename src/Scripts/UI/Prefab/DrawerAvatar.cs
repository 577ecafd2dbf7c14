using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DrawerAvatar : MonoBehaviour
{
    public ImageButtonWidget btnClose;
    public UIEventListener.VoidDelegate delupdate;
}
