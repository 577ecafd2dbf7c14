/*
 * A paged request carrying userId, wmChannel and protocolVer.
 */
using UnityEngine;

public class RequestAwardRankQuery : RequestQueryBase
{

    public int? userId { get; set;}
    public int? wmChannel { get; set; }
    public int? protocolVer { get; set; }

}
