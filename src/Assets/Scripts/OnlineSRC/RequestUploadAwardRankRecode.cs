/*
 * A paged request that uploads one match result: user and match ids, time, car id, level and
 * paint, N2O and crash counts, user, real and phone names, and protocol version.
 */
using UnityEngine;

public class RequestUploadAwardRankRecode : RequestQueryBase
{
    public int? userId { get; set;}
    public int? matchId { get; set;}
    public int? matchTime { get; set;}//比赛时间
    public int? carId { get; set;}
    public int? carLevel { get; set;}
    public int? carPaint { get; set; }
    public int? n2oCount { get; set;}
    public int? crashCount { get; set;}
    public string userName { get; set;}
    public string realName { get; set;}
    public string phoneNum { get; set;}
    public int? protocolVer { get; set; }


}
