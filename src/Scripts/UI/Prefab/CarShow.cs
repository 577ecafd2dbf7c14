using UnityEngine;

// The stage camera of the shown car: the middle view (garage) or the large view (paint).
public class CarShow : MonoBehaviour
{
    public bool isMaxView;

    public void ShowMaxView()
    {
        isMaxView = true;
    }

    public void ShowMiddleView()
    {
        isMaxView = false;
    }
}
