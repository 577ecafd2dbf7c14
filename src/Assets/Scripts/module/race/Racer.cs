using UnityEngine;

public class Racer
{
    public int carGid;
}
