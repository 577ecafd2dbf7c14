using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AwardRankManager
{
    public static AwardRankManager Instance { get { throw new System.NotImplementedException(); } }
    public static EntityAwardRank CurrentEntity { get { throw new System.NotImplementedException(); } }
    public static ResponseAIInfo CurrentAIInfo { get { throw new System.NotImplementedException(); } }
    public int CurrentItem { set { throw new System.NotImplementedException(); } }
    public EntityAwardRank GetEntityAwardRank(int index) { throw new System.NotImplementedException(); }
}
