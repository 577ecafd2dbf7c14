/*
 * A paged user query carrying userId and a queryType selector.
 */
using UnityEngine;

public class RequestUserQuery:RequestQueryBase
{
    public int? userId { get; set; }
    public int? queryType { get; set; }
}
