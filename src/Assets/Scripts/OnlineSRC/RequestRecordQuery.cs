/*
 * A paged record query filtered by userId, levelId and carId.
 */
using UnityEngine;

public class RequestRecordQuery:RequestQueryBase
{
    public int? userId { get; set; }
    public int? levelId { get; set; }
    public int? carId { get; set; }
}
