// Stands in for NGUI's UIWidget: holds colour, alpha and depth; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    private Color widgetColor = Color.white;
    private int widgetDepth;

    public Color color { get { return widgetColor; } set { widgetColor = value; } }

    public float alpha
    {
        get { return widgetColor.a; }
        set { widgetColor.a = value; }
    }

    public int depth { get { return widgetDepth; } set { widgetDepth = value; } }
    public GameObject cachedGameObject { get { return gameObject; } }
    public Transform cachedTransform { get { return transform; } }
}
