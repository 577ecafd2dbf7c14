/*
 * Bundles a user update and an award-rank query into one paged request.
 */
using UnityEngine;

public class RequestAwardRankUpdate : RequestQueryBase
{
    public RequestUserUpdate  userUpdateReq{ get; set;}
    public RequestAwardRankQuery matchQueryReq{get;set;}
}
