// Stands in for NGUI's UICenterOnChild: Recenter picks the first active child as the centred one.
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
    private GameObject centered;

    public GameObject centeredObject { get { return centered; } }

    public void Recenter()
    {
        centered = null;
        for (int i = 0; i < transform.childCount; i++)
        {
            GameObject child = transform.GetChild(i).gameObject;
            if (child.activeSelf)
            {
                centered = child;
                return;
            }
        }
    }
}
