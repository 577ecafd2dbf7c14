/*
 * Hides its object by scaling it to zero rather than deactivating it.
 */
using UnityEngine;

/// <summary>
/// 缩放出入的控件
/// </summary>
public class SwitchScaleWidget : MonoBehaviour
{
    public void Out()
    {
        transform.localScale = Vector3.zero;
    }
}
