/*
 * Instantiates the shared view-car prefab at the given pose and names it after the car alias;
 * every car uses that same prefab.
 */
using UnityEngine;

/// <summary>
/// 车辆模型工厂（模型是美术资源：这里是同名的空白占位物体，带 Shadow 与 Body）
/// </summary>
public class CarFacotry
{
    public static GameObject CreateViewCar(string alias, Vector3 position, Quaternion rotation)
    {
        GameObject car = Object.Instantiate(Resources.Load("Prefab/Car/ViewCarModel"), position, rotation) as GameObject;
        car.name = alias;
        return car;
    }
}
