using UnityEngine;

public class ParticleConstant
{
    public const string EFFECT_ITEM_LIGHT = "EffectItemLight";

    // The light effect is art: a placeholder object under the widget's object.
    public static void ShowEffectItemLight(GameObject go, UIWidget widget)
    {
        GameObject effect = new GameObject(EFFECT_ITEM_LIGHT);
        effect.transform.parent = go.transform;
        effect.transform.localPosition = Vector3.zero;
    }
}
