/*
 * Shows a server-backed table one page at a time. Init labels the headers, wires the row and page
 * buttons, and asks for page 0. RequestPage records the offset, shows the waiting panel and hands
 * a request to the subclass's CallServer. The reply goes to OnResponse. On an error it shows a
 * message with Retry, which asks for the same offset again. On success it keeps the response and
 * FillTable draws it, calling GetRowData for each filled row. Before each GetRowData call a fresh
 * rowData array is made, which SetColData fills by column.
 */
using System;
using UnityEngine;

/// <summary>
/// 在线排行表格：按页向服务器请求，把每行的单元格填入表格
/// </summary>
public abstract class TableDataProvider : MonoBehaviour
{
    public ResponseQueryBase response;
    /// <summary>
    /// Replaced with ColCount empty cells before each GetRowData call, so nothing from the previous
    /// row remains.
    /// </summary>
    public CellData[] rowData;

    // 表头、单元格（行 x 列）、单元格图片、每行的点击按钮
    public UILabel[] headers;
    /// <summary>
    /// Cells and icons are stored row by row: cell (r, c) is at r * ColCount + c. With 3 columns,
    /// row 2 column 1 is index 7. Both arrays need PageSize * ColCount entries.
    /// </summary>
    public UILabel[] cells;
    public UISprite[] icons;
    public GameObject[] rowButtons;
    public LabelButtonWidget btnPrev;
    public LabelButtonWidget btnNext;
    public UILabel labelPage;
    public GameObject panWaiting;

    // 点击有效行的回调
    public UIEventListener.VoidDelegate delClick;

    private AbstractController controller;
    /// <summary>
    /// The record index of the page's first row. It is set when a request is sent, so Retry repeats
    /// that offset.
    /// </summary>
    private int pageOffset;

    protected abstract int[] GetHeaderStrings();
    protected abstract RequestQueryBase GetRequest();
    protected abstract void CallServer(object request, Constant.VoidObjectDelegate callback);
    public abstract CellData[] GetRowData(int row);
    public abstract int GetRecordCount();

    /// <summary>
    /// 所在的界面，显示表头并请求第一页
    /// </summary>
    public void Init(AbstractController controller)
    {
        this.controller = controller;
        int[] ids = GetHeaderStrings();
        for (int i = 0; i < headers.Length; i++)
        {
            // Headers beyond the subclass's ids are left blank.
            headers[i].text = i < ids.Length ? OnlineSettings.COL_HEADER_COLOR + i18n.GetString(ids[i]) : string.Empty;
        }
        for (int i = 0; i < rowButtons.Length; i++)
        {
            UIEventListener.Get(rowButtons[i]).onClick = DelClick;
        }
        btnPrev.SetDelegate(PrevPage);
        btnNext.SetDelegate(NextPage);
        RequestPage(0);
    }

    private int ColCount
    {
        get { return headers.Length; }
    }

    private int PageSize
    {
        get { return rowButtons.Length; }
    }

    /// <summary>
    /// 被点击的行在本页中的下标
    /// </summary>
    public int GetRowIndex(GameObject go)
    {
        // Returns -1 when go is not one of the row buttons.
        return Array.IndexOf(rowButtons, go);
    }

    public virtual void DelClick(GameObject go)
    {
        if (delClick != null)
        {
            delClick(go);
        }
    }

    public virtual bool NeedClick(int index)
    {
        return false;
    }

    public void ShowWaiting(bool show)
    {
        panWaiting.SetActive(show);
    }

    public void SetColData(int col, object value)
    {
        SetColData(col, null, null, value);
    }

    // the atlas is the sprite's art, which the table does not need
    public void SetColData(int col, UIAtlas atlas, string sprite, object value)
    {
        // A null value gives empty text. Only the text and sprite name are stored.
        rowData[col] = new CellData(value == null ? string.Empty : value.ToString(), sprite);
    }

    private void PrevPage(GameObject go)
    {
        if (pageOffset > 0)
        {
            RequestPage(pageOffset - PageSize);
        }
    }

    private void NextPage(GameObject go)
    {
        // With a page size of 10 and a total of 25, offset 10 may go on to 20, but 20 stops
        // because 30 is not below 25. A null totalCount makes the comparison false.
        if (response != null && pageOffset + PageSize < response.totalCount)
        {
            RequestPage(pageOffset + PageSize);
        }
    }

    public void RequestPage(int offset)
    {
        pageOffset = offset;
        RequestQueryBase request = GetRequest();
        request.pageOffset = offset;
        request.pageSize = PageSize;
        ShowWaiting(true);
        CallServer(request, OnResponse);
    }

    private void Retry(GameObject go)
    {
        RequestPage(pageOffset);
    }

    private void OnResponse(object request, object res, int error)
    {
        ShowWaiting(false);
        ResponseQueryBase rsp = res as ResponseQueryBase;
        // A successful call still takes the server's own status, so an error from either source
        // leads to the message.
        if (error == (int)OnlineController.Error.SUCCESS)
        {
            error = rsp.status.Value;
        }
        if (error != (int)OnlineController.Error.SUCCESS)
        {
            OnlineController.Instance.ShowErrorMessage(error, controller.gameObject, Retry, null);
            return;
        }
        response = rsp;
        FillTable();
    }

    private void FillTable()
    {
        int count = GetRecordCount();
        // The offset comes from the response, so row indexes match the page the server returned.
        int first = response.pageOffset.Value;
        for (int r = 0; r < rowButtons.Length; r++)
        {
            CellData[] data = null;
            // Rows at or past GetRecordCount get no data: their cells are blanked and their icons
            // and buttons hidden.
            if (r < count)
            {
                rowData = new CellData[ColCount];
                data = GetRowData(first + r);
            }
            // The row whose absolute index equals the player's position gets the highlight color.
            bool mine = response.myPosition != null && response.myPosition.Value == first + r;
            for (int c = 0; c < ColCount; c++)
            {
                int i = r * ColCount + c;
                CellData cell = data == null ? null : data[c];
                cells[i].text = cell == null ? string.Empty : (mine ? OnlineSettings.COL_HILI_COLOR : string.Empty) + cell.Text;
                icons[i].spriteName = cell == null ? null : cell.Sprite;
                icons[i].gameObject.SetActive(cell != null && cell.Sprite != null);
            }
            // NeedClick gets the row's index on the page. It returns false by default, so no row
            // is clickable unless a subclass allows it.
            rowButtons[r].SetActive(data != null && NeedClick(r));
        }
        // This is a ceiling division with at least one page. A total of 25 with a page size of 10
        // gives (25 + 9) / 10 = 3. A total of 0 gives 1.
        int pages = Math.Max(1, (response.totalCount.Value + PageSize - 1) / PageSize);
        labelPage.text = (first / PageSize + 1) + "/" + pages;
    }
}
