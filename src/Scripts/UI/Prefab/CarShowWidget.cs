using UnityEngine;

// The car stage of the common scene: shows the current car's model in carView with its paint.
public class CarShowWidget : MonoBehaviour
{
    public GameObject carView;
    public CarShow carShow;

    private GameObject car;

    public void ShowCar(CarInfo info)
    {
        if (car != null)
        {
            Destroy(car);
        }
        car = CarFacotry.CreateViewCar(info.Alias, Vector3.zero, Quaternion.identity);
        car.transform.parent = carView.transform;
        car.transform.localPosition = Vector3.zero;
        UpdateCarPaint(info.GetCurrentSelectedPaint());
    }

    public void UpdateCarPaint(PaintInfo info)
    {
        MaterialFactory.SetupForView(car, info);
    }
}
