/*
 * One ranking entry for a user, holding skill, car, match time, N2O and crash counts, plus a
 * replay file name and size.
 */
using UnityEngine;

public class EntityAwardRankItem
{


    public int? userId { get; set;}
    public string userName { get; set;}
    public int? userIcon { get; set;}
    public int? skillPoint { get; set;}
    public int? carId { get; set;}
    public int? matchTime { get; set;}
    public int? n2oCount { get; set;}
    public int? crashCount { get; set;}
    public string replayFile { get; set;}
    public int? replaySize { get; set;}

}
