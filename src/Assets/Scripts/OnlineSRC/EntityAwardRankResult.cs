/*
 * One row of a match's award list; isUser marks the current player's row, which EntityAwardRank
 * reads when sorting and granting awards.
 */
using UnityEngine;

public class EntityAwardRankResult
{

    public string userName { get; set;} 
    public int? matchNo { get; set;} 
    public int? matchTime { get; set;} 
    public int? awardType { get; set;} 
    public string award { get; set;} 
    public int? awardGid { get; set;}
    public int? awardNum { get; set;}
    public bool? isUser { get; set;} 

}
