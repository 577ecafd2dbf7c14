using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CarFacotry
{
    public static GameObject CreateViewCar(string alias, Vector3 position, Quaternion rotation) { throw new System.NotImplementedException(); }
}
