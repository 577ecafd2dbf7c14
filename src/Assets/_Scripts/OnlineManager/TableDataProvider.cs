using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public abstract class TableDataProvider
{
    public ResponseQueryBase response;
    public CellData[] rowData;
    protected abstract int[] GetHeaderStrings();
    protected abstract RequestQueryBase GetRequest();
    protected abstract void CallServer(object request, Constant.VoidObjectDelegate callback);
    public abstract CellData[] GetRowData(int row);
    public abstract int GetRecordCount();
    public virtual void DelClick(GameObject go) { throw new System.NotImplementedException(); }
    public virtual bool NeedClick(int index) { throw new System.NotImplementedException(); }
    public void ShowWaiting(bool show) { throw new System.NotImplementedException(); }
    public void SetColData(int col, object value) { throw new System.NotImplementedException(); }
    public void SetColData(int col, UIAtlas atlas, string sprite, object value) { throw new System.NotImplementedException(); }
}
