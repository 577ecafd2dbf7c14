using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AbstractWidget : MonoBehaviour
{
    public virtual void Start() { throw new System.NotImplementedException(); }
    public virtual void Show() { throw new System.NotImplementedException(); }
    public virtual void Hide() { throw new System.NotImplementedException(); }
    public void SetDelegate(UIEventListener.VoidDelegate del) { throw new System.NotImplementedException(); }
}
