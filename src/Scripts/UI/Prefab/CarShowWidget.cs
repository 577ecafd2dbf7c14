using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CarShowWidget
{
    public GameObject carView;
    public CarShow carShow;
    public void ShowCar(CarInfo info) { throw new System.NotImplementedException(); }
    public void UpdateCarPaint(PaintInfo info) { throw new System.NotImplementedException(); }
}
