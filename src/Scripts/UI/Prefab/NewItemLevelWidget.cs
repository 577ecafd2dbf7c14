/*
 * Shows one level tile: track name, mode, picture, stars and lock, all read from its LevelInfo.
 * Create builds the tile from the ItemLevel prefab and places it in a grid. Init stores the data
 * and wires the click. A click on a locked tile does nothing; otherwise it records the selected
 * level with LevelInfoManager and calls delShowCarSelect.
 */
using UnityEngine;

public class NewItemLevelWidget : AbstractWidget
{
    //赛道名字
    public UILabel labelTrack;

    //模式
    public UILabel labelMode;

    //赛道图片
    public UISprite imgTrack;

    //星星
    public UISprite[] imgStars;

    //锁
    public UISprite imgLock;

    private int index;

    private LevelInfo levelInfo;

    private UIEventListener.VoidDelegate delShowCarSelect;

    public void Init(int index, LevelInfo info, UIEventListener.VoidDelegate delShowCarSelect)
    {
        this.index = index;
        this.levelInfo = info;
        this.delShowCarSelect = delShowCarSelect;
        SetDelegate(SelectLevel);
        UpdateInfo();
    }

    public void UpdateInfo()
    {
        labelTrack.text = levelInfo.TrackInfo.TrackName;
        labelMode.text = levelInfo.RaceType.ModeName;
        imgTrack.spriteName = levelInfo.TrackInfo.TrackPic;
        for (int i = 0; i < imgStars.Length; i++)
        {
            // Stars before UnlockStars are filled: with UnlockStars 2 and three star sprites, the
            // first two are Star and the last is StarEmpty.
            imgStars[i].spriteName = i < levelInfo.UnlockStars ? "Star" : "StarEmpty";
        }
        imgLock.spriteName = "Lock";
        imgLock.gameObject.SetActive(IsLocked);
    }

    public bool IsLocked
    {
        get
        {
            ChapterInfo chapterInfo = LevelInfoManager.GetChapterInfoById(levelInfo.ChapterId);
            // Locked when the chapter is locked or this tile's index is greater than the chapter's
            // CurrentUnlockLevel; an index equal to it is playable.
            return chapterInfo.IsLocked() || index > chapterInfo.CurrentUnlockLevel;
        }
    }

    private void SelectLevel(GameObject button)
    {
        if (IsLocked)
        {
            return;
        }
        LevelInfoManager.SetSelectedLevelInfo(levelInfo.Id);
        delShowCarSelect(button);
    }

    public static NewItemLevelWidget Create(GameObject parent, int index, AbstractController controller, CommonController commonController, LevelInfo info, UIEventListener.VoidDelegate delShowCarSelect)
    {
        GameObject itemLevel = (GameObject)Instantiate(Resources.Load("Prefab/Component/ItemLevel"));
        itemLevel.name = "ItemLevel" + index;
        itemLevel.transform.parent = parent.transform;
        // Two rows of three. Indexes 0 to 2 sit on the upper row at y 150 and indexes 3 to 5 at y
        // -250. The x position is -500, 0 or 500 by index % 3, all scaled to the screen.
        itemLevel.transform.localPosition = new Vector3((index % 3 - 1) * 500 * Constant.ratioWidth, (index < 3 ? 150 : -250) * Constant.ratioHeight, 0);
        itemLevel.transform.localScale = parent.transform.localScale;
        itemLevel.transform.localEulerAngles = parent.transform.localEulerAngles;

        NewItemLevelWidget item = itemLevel.GetComponent<NewItemLevelWidget>();
        item.Init(index, info, delShowCarSelect);
        return item;
    }
}
