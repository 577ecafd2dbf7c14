using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PharseType
{
    public enum enumPharseType
    {
        virtual_rmb_pharse,
        coin_pharse,
    }
}
