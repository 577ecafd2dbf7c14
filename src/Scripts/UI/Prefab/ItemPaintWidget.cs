/*
 * Builds and lays out one paint tile of the current car from the ItemPaint prefab. Create stores
 * the tile's index and the tile count, wires a click to select the paint and the buy button to
 * unlock every paint, then positions and refreshes the tile. Selecting a paint changes the car's
 * paint, refreshes every sibling tile, then calls the change and reset delegates. A successful
 * unlock tells the controller's CarView and calls the reset delegate too. MoveBack and MoveForward
 * only place the tile; the caller decides which tiles shift.
 */
using UnityEngine;

// One paint of the current car in the garage's paint panel.
public class ItemPaintWidget : AbstractWidget
{
    public const int WIDTH = 120;
    //room the selected item takes for its buy button
    public const int WIDTH_BUY = 160;

    public UISprite imgPaint;
    public GameObject imgLock;
    public GameObject imgSelected;
    public LabelButtonWidget btnBuy;

    private AbstractController controller;
    private int index;
    private int count;
    private UIEventListener.VoidDelegate delChangePaint;
    private UIEventListener.VoidDelegate delResetBuyBtn;

    public static ItemPaintWidget Create(GameObject parent, AbstractController controller, int index, int count, UIEventListener.VoidDelegate delChangePaint, UIEventListener.VoidDelegate delResetBuyBtn)
    {
        GameObject itemPaint = (GameObject)Instantiate(Resources.Load("Prefab/Component/ItemPaint"));
        itemPaint.name = "ItemPaint" + index;
        itemPaint.transform.parent = parent.transform;
        itemPaint.transform.localScale = Vector3.one;

        ItemPaintWidget widget = itemPaint.GetComponent<ItemPaintWidget>();
        widget.controller = controller;
        widget.index = index;
        widget.count = count;
        widget.delChangePaint = delChangePaint;
        widget.delResetBuyBtn = delResetBuyBtn;
        widget.SetDelegate(widget.SelectPaint);
        widget.btnBuy.SetDelegate(widget.BuyPaint);
        widget.MoveBack();
        widget.UpdateInfo();
        return widget;
    }

    public void UpdateInfo()
    {
        CarInfo carInfo = CarInfoManager.GetCurrentCarInfo();
        PaintInfo paint = carInfo.PaintArray[index];
        imgPaint.spriteName = MaterialFactory.PAINT_PREFIX + paint.Id;
        imgLock.SetActive(paint.IsLocked);
        imgSelected.SetActive(carInfo.GetCurrentSelectedPaintIndex() == index);
        if (!paint.IsLocked)
        {
            HideBuyBtn();
        }
    }

    public void HideBuyBtn()
    {
        btnBuy.gameObject.SetActive(false);
    }

    public void ShowBuyBtn()
    {
        btnBuy.gameObject.SetActive(CarInfoManager.GetCurrentCarInfo().PaintArray[index].IsLocked);
    }

    // the items up to the selected one stay at their place
    public void MoveBack()
    {
        // Tiles are centred on the parent: with count 5, index 0 sits at 120 * (0 - 2) = -240 and
        // index 4 at 240.
        transform.localPosition = new Vector3(WIDTH * (index - (count - 1) / 2.0f), 0, 0);
    }

    // the items after the selected one make room for its buy button
    public void MoveForward()
    {
        // Same spot shifted right by WIDTH_BUY: with count 5, index 3 moves from 120 to 280.
        transform.localPosition = new Vector3(WIDTH * (index - (count - 1) / 2.0f) + WIDTH_BUY, 0, 0);
    }

    private void SelectPaint(GameObject go)
    {
        CarInfoManager.GetCurrentCarInfo().ChangePaint(index);
        // Only active tiles under this tile's parent are found, so the selected mark moves
        // correctly only if all tiles share that parent.
        ItemPaintWidget[] items = transform.parent.gameObject.GetComponentsInChildren<ItemPaintWidget>();
        for (int i = 0; i < items.Length; i++)
        {
            items[i].UpdateInfo();
        }
        // Create must be given non-null delegates, because both are called here directly.
        delChangePaint(gameObject);
        delResetBuyBtn(gameObject);
    }

    private void BuyPaint(GameObject go)
    {
        PaintInfoManager.UnlockAll(controller, UnlockSuccess);
    }

    private void UnlockSuccess(GameObject go)
    {
        controller.GetComponent<CarView>().UnlockAllPaintSuccess(null);
        delResetBuyBtn(gameObject);
    }
}
