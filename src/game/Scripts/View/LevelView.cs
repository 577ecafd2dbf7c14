using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelView : MonoBehaviour
{
    public UIEventListener.VoidDelegate delSelectPrev;
    public UIEventListener.VoidDelegate delSelectNext;
    public UIEventListener.VoidDelegate delShowCarSelect;
    public UIEventListener.VoidDelegate delBack;
    public UIEventListener.VoidDelegate delFreeCoins;
    public CommonController commonController;
    public LevelController levelController;
    public GameObject viewScroll;
    public GameObject itemGrid;
    public AudioClip soundContinue;
    public NewTitleBarInfoWidget titleBar;
    public bool IsMoveable { get { throw new System.NotImplementedException(); } set { throw new System.NotImplementedException(); } }
    public bool IsChapterNewShow { set { throw new System.NotImplementedException(); } }
    public void SetNeededController(AbstractController controller, CommonController commonController) { throw new System.NotImplementedException(); }
    public ItemChapterWidget GetItemChapterWidget(int index) { throw new System.NotImplementedException(); }
    public void StartUpdateLevelPageIndex(int direction, int? distance) { throw new System.NotImplementedException(); }
    public void Init() { throw new System.NotImplementedException(); }
    public void MoveOut() { throw new System.NotImplementedException(); }
    public void Resume() { throw new System.NotImplementedException(); }
    public void Refresh(GameObject go) { throw new System.NotImplementedException(); }
    public void UpdateIndexTip() { throw new System.NotImplementedException(); }
}
