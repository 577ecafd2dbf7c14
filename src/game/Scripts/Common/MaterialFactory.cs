using UnityEngine;

public class MaterialFactory
{
    public const string PAINT_PREFIX = "Paint";

    // The car model is a blank placeholder: its Body carries the paint as a sprite name.
    public static void SetupForView(GameObject car, PaintInfo paint)
    {
        Transform body = car.transform.FindChild("Body");
        UISprite material = body.GetComponent<UISprite>();
        if (material == null)
        {
            material = body.gameObject.AddComponent<UISprite>();
        }
        material.spriteName = PAINT_PREFIX + paint.Id;
    }
}
