using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ArchiveInfo
{
    public int Id { get { throw new System.NotImplementedException(); } }
    public int GID { get { throw new System.NotImplementedException(); } }
    public string ArchiveName { get { throw new System.NotImplementedException(); } }
    public string Icon { get { throw new System.NotImplementedException(); } }
    public string IconLarge { get { throw new System.NotImplementedException(); } }
    public string IconForeground { get { throw new System.NotImplementedException(); } }
    public int SkillPoint { get { throw new System.NotImplementedException(); } }
    public int N2OAddon { get { throw new System.NotImplementedException(); } }
    public bool IsObtainedByExam { get { throw new System.NotImplementedException(); } }
    public void ObtainByExam() { throw new System.NotImplementedException(); }
}
