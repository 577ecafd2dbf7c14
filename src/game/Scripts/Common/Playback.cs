using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Playback
{
    public static string Filepath { get { throw new System.NotImplementedException(); } }
    public static string UploadPath { get { throw new System.NotImplementedException(); } }
}
