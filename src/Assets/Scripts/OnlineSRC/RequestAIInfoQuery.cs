/*
 * A paged request carrying userId, matchId and protocolVer.
 */
using UnityEngine;

public class RequestAIInfoQuery :RequestQueryBase
{
    public int? userId { get; set;}
    public int? matchId { get; set;}
    public int? protocolVer {get; set;}
}
