using UnityEngine;

public class MaterialFactory
{
    public const string PAINT_PREFIX = "Paint";

    // The car model is a blank placeholder: its Body carries the paint as a sprite name.
    public static void SetupForView(GameObject car, PaintInfo paint)
    {
        car.transform.FindChild("Body").GetComponent<UISprite>().spriteName = PAINT_PREFIX + paint.Id;
    }
}
