/*
 * One record row keyed by id and uid, with name, icon, skill, levelId, cid, t, n2o and crash;
 * RequestUpdate sends an array of these.
 */
using UnityEngine;

public class EntityRecord
{
    public int? id { get; set;}
    public int? uid { get; set;}
    public string name { get; set;}
    public int? icon { get; set;}
    public int? skill { get; set;}
    public int? levelId { get; set;}
    public int? cid { get; set;}
    public int? t { get; set;}
    public int? n2o { get; set;}
    public int? crash { get; set;}
}
