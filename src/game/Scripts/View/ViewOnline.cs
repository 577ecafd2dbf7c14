using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ViewOnline
{
    public static int CurrentLevel;
    public static int CurrentExam;
    public static void Show(AbstractController parentController, GameObject parent, ViewOnline.TabEnum tab, int levelId, int examId) { throw new System.NotImplementedException(); }
    public enum TabEnum
    {
        Level,
        Exam,
    }
}
