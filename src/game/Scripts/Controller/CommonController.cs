using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// The common scene's stage: levels, garage, exams and award matches are shown in front of it.
// The 3D car stage is art: here it keeps its state only.
public class CommonController : MonoBehaviour
{
    private const float FIELD_OF_VIEW_OPERATE = 30;

    public CarShowWidget carShowWidget;

    private bool isViewEnabled = true;

    private float fieldOfView = FIELD_OF_VIEW_OPERATE;

    void Start()
    {
        SceneConstant.OnCommonSceneLoaded(this);
    }

    public void HideCarView()
    {
        carShowWidget.carView.SetActive(false);
    }

    public void ShowOperateView()
    {
        carShowWidget.carView.SetActive(true);
        ResetFieldOfView4OperateView();
    }

    public void EnableView()
    {
        isViewEnabled = true;
    }

    public void DisableView()
    {
        isViewEnabled = false;
    }

    public void ResetFieldOfView4OperateView()
    {
        fieldOfView = FIELD_OF_VIEW_OPERATE;
    }
}
