/*
 * Paging offset and size, inherited by the request classes that derive from this one.
 */
using UnityEngine;

public class RequestQueryBase
{

    public int? pageOffset { get; set;}
    public int? pageSize { get; set; }

}
