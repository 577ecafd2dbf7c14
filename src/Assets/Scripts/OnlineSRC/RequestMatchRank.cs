/*
 * A paged request asking for one match's ranking, identified by userId and matchId.
 */
using UnityEngine;

public class RequestMatchRank : RequestQueryBase
{
    public int? userId { get; set; }
    public int? matchId { get; set; }

    public int? protocolVer { get; set; }//协议版本
}
