using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class i18n
{
    public static int CurrentLanguage { get { throw new System.NotImplementedException(); } }
    public static string GetString(int id) { throw new System.NotImplementedException(); }
}
