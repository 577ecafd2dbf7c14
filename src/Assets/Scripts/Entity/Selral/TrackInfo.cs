using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TrackInfo
{
    public int Id { get { throw new System.NotImplementedException(); } }
    public int GID { get { throw new System.NotImplementedException(); } }
    public string TrackName { get { throw new System.NotImplementedException(); } }
    public string TrackPic { get { throw new System.NotImplementedException(); } }
}
