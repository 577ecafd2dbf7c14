/*
 * Pairs one user update with an array of EntityRecord rows; it has no paging fields.
 */
using UnityEngine;

public class RequestUpdate
{

    public RequestUserUpdate user { get; set;}
    public EntityRecord[] records { get; set;}

}
