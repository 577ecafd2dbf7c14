using UnityEngine;

// The stage camera of the shown car (art): the middle view (garage) or the large view (paint).
public class CarShow : MonoBehaviour
{
    public void ShowMaxView()
    {
    }

    public void ShowMiddleView()
    {
    }
}
