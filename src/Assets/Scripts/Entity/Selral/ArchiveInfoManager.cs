using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ArchiveInfoManager
{
    public static int SkillPoint { get { throw new System.NotImplementedException(); } }
    public static int PassCount { get { throw new System.NotImplementedException(); } }
    public static ArchiveInfo GetCurrentArchivement() { throw new System.NotImplementedException(); }
    public static ArchiveInfo GetArchivementBySkillPoint(int skillPoint) { throw new System.NotImplementedException(); }
    public static ArchiveInfo GetArchivementById(int id) { throw new System.NotImplementedException(); }
    public static void AddSkillPoint(int count) { throw new System.NotImplementedException(); }
}
