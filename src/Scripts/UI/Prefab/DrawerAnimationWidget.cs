/*
 * Slides a drawer panel by setting its UIAnchor pixel offset to one of two inspector values; In
 * and Out each fetch the anchor on every call.
 */
using UnityEngine;

/// <summary>
/// 抽屉：在移出与移入的偏移之间移动面板的 UIAnchor
/// </summary>
public class DrawerAnimationWidget : MonoBehaviour
{
    public Vector2 positionOffSetIn;
    public Vector2 positionOffSetOut;

    public void In()
    {
        GetComponent<UIAnchor>().pixelOffset = positionOffSetIn;
    }

    public void Out()
    {
        GetComponent<UIAnchor>().pixelOffset = positionOffSetOut;
    }
}
