using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ChapterInfo
{
    public int Id { get { throw new System.NotImplementedException(); } }
    public string NameString { get { throw new System.NotImplementedException(); } }
    public string HintString { get { throw new System.NotImplementedException(); } }
    public int CurrentUnlockLevel { get { throw new System.NotImplementedException(); } }
    public List<LevelInfo> LevelInfos { get { throw new System.NotImplementedException(); } }
    public ShopInfo UnlockChapterShopInfo { get { throw new System.NotImplementedException(); } }
    public bool IsLocked() { throw new System.NotImplementedException(); }
    public void UnlockChapter(AbstractController parent, UIEventListener.VoidDelegate delAfterSuccess) { throw new System.NotImplementedException(); }
    public void UnlockChapterImmidietly(string msg) { throw new System.NotImplementedException(); }
}
