using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color { set { throw new System.NotImplementedException(); } }
    public int depth { set { throw new System.NotImplementedException(); } }
    public GameObject cachedGameObject { get { throw new System.NotImplementedException(); } }
    public Transform cachedTransform { get { throw new System.NotImplementedException(); } }
}
