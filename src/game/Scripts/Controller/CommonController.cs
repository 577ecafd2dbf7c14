using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CommonController : MonoBehaviour
{
    public CarShowWidget carShowWidget;
    public void HideCarView() { throw new System.NotImplementedException(); }
    public void ShowOperateView() { throw new System.NotImplementedException(); }
    public void EnableView() { throw new System.NotImplementedException(); }
    public void DisableView() { throw new System.NotImplementedException(); }
    public void ResetFieldOfView4OperateView() { throw new System.NotImplementedException(); }
}
