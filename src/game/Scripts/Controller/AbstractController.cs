using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public abstract class AbstractController : MonoBehaviour
{
    public virtual void Update() { throw new System.NotImplementedException(); }
    public abstract void Back(GameObject button);
    public void PushView(AbstractController controller) { throw new System.NotImplementedException(); }
    public void Remove() { throw new System.NotImplementedException(); }
}
