/*
 * Drives the level-select screen: it connects the buttons of the LevelView on the same object to
 * its own handlers, turns horizontal swipes into page changes, and leaves for the car-select scene
 * or MainScene. Each frame, Update passes touch input through CheckUpdateLevelPageIndex, which
 * records where a swipe starts and ends and then calls the same page-step methods the arrow
 * buttons use. Those methods change the page index in GameSettings and then ask the view to
 * animate by one page. Create keeps a single instance: it loads the prefab once and afterwards
 * re-initialises and re-shows it, while Remove either destroys it or only hides it.
 */
using System;
using UnityEngine;

public class LevelController : AbstractController
{
    private LevelView levelView;

    private string sceneNameCurrent;

    /// <summary>
    /// Screen x where the current swipe began; 0 means no start has been recorded yet.
    /// </summary>
    private float posClickXBegin;

    /// <summary>
    /// Screen x where the current swipe ended; 0 means no end has been recorded yet.
    /// </summary>
    private float posClickXEnd;

    /// <summary>
    /// Id of a newly opened chapter read from GameSettings; -1 means there is none to confirm.
    /// </summary>
    private int chapterIdNew = -1;

    /// <summary>
    /// Touches whose y is at or above this line are ignored for swiping. Unity's touch y grows
    /// upward, so this is a strip along the top of the screen.
    /// </summary>
    private float posMaxY;

    /// <summary>
    /// True between a Began touch below posMaxY and its Ended touch. Only then is an end position
    /// recorded.
    /// </summary>
    private bool isBegin;

    private CommonController commonController;

    /// <summary>
    /// The single live controller, filled by Create. After DestroyImmediate it compares equal to
    /// null through Unity's object equality, so the next Create loads the prefab again.
    /// </summary>
    private static LevelController instance;

    private void Awake()
    {
        // Every view button is routed to a method of this controller. The view gets the controller
        // references it calls back into.
        levelView = GetComponent<LevelView>();
        levelView.delSelectPrev = SelectPrev;
        levelView.delSelectNext = SelectNext;
        levelView.delShowCarSelect = ShowCarSelect;
        levelView.delBack = Back;
        levelView.commonController = commonController;
        levelView.levelController = this;
        levelView.delFreeCoins = OnVideoButtonClicked;
        // 0.8333333 of the screen height, computed once here. With a 1080-pixel-high screen the
        // cut-off is about 900.
        posMaxY=0.8333333f*Screen.height;
    }

    // Use this for initialization
    void Start()
    {
        // Registers with the base controller before the view receives its controllers.
        PushView(this);
        levelView.SetNeededController(this, commonController);
        UMengConstant.CheckFirstIntoLevel();
    }

    // Update is called once per frame
    public override void Update()
    {
        // The base update runs first, then the swipe check for this frame.
        base.Update();
        CheckUpdateLevelPageIndex();
    }

    private void CheckUpdateLevelPageIndex()
    {
        // While the view forbids movement, such as after the car-select button is pressed, swipes
        // are neither recorded nor applied.
        if (!levelView.IsMoveable)
            return;

        // Only single-finger touches count. A second finger stops new positions from being
        // recorded until one finger is lifted.
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).position.y < posMaxY)
            {
                if(Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    posClickXBegin = Input.GetTouch(0).position.x;
                    isBegin=true;
                }
                else if(Input.GetTouch(0).phase == TouchPhase.Ended && isBegin==true)
                {
                    posClickXEnd = Input.GetTouch(0).position.x;
                    isBegin=false;
                }
            }
        }

        // Acts once both ends are known. Both positions are cleared afterwards, so every gesture
        // is used once, even when it was too short to turn the page.
        if (posClickXBegin!=0 && posClickXEnd!=0)
        {
            float offsetX = Mathf.Abs(posClickXEnd - posClickXBegin);
			// Example: with ratioWidth 1, begin 100 and end 300 give offset 200, which is over 10,
			// and a rightward move goes to the previous page. A drag of 8 is dropped.
			if (offsetX > 10*Constant.ratioWidth)
            {
                if (posClickXEnd > posClickXBegin)
                {
                    // The distance is passed on as a whole number of pixels so the view can scale
                    // its page animation to it.
                    SelectPrevPage((int)offsetX);
                }
                else
                {
                    SelectNextPage((int)offsetX);
                }
            }

            posClickXBegin = 0;
            posClickXEnd = 0;
        }
    }

    public void ResetMoveable()
    {
        // Clears any gesture in progress so that a half-finished swipe cannot turn the page later.
        isBegin = false; ;
        posClickXBegin = 0;
        posClickXEnd = 0;
    }

    private void CheckChapterNew()
    {
        // The new-chapter marker in GameSettings is used up: it is cleared after being read, so
        // the prompt shows once. int.Parse throws if the stored text is not a number.
        if (!string.IsNullOrEmpty(GameSettings.ChapterNew))
        {
            levelView.IsChapterNewShow = true;
            chapterIdNew = int.Parse(GameSettings.ChapterNew);
            GameSettings.ChapterNew = null;
        }
    }

    private void CheckChapterNewConfirm(GameObject button)
    {
        // Acts only if CheckChapterNew has stored a chapter id.
        if (chapterIdNew >= 0)
        {
            CheckLevelNew();
            levelView.IsChapterNewShow = false;
        }
    }

    private void CheckChapterNewCancel(GameObject button)
    {
        levelView.IsChapterNewShow = false;
    }

    private void CheckLevelNew()
    {
        ItemChapterWidget itemChapterWidget = levelView.GetItemChapterWidget(GameSettings.IndexLevelPage);
    }

    private void SelectPrev(GameObject button)
    {
        SelectPrevPage(null);
    }

    private void SelectNext(GameObject button)
    {
        SelectNextPage(null);
    }

    /// <summary>
    /// Lowers the page index first and then animates with direction 1. The arrow buttons pass a
    /// null distance, and swipes pass their pixel length.
    /// </summary>
    private void SelectPrevPage(int? distance)
    {
        GameSettings.SubIndexLevelPage();
        levelView.StartUpdateLevelPageIndex(1,distance);
    }

    /// <summary>
    /// Raises the page index first and then animates with direction -1, the mirror of
    /// SelectPrevPage.
    /// </summary>
    private void SelectNextPage(int? distance)
    {
        GameSettings.AddIndexLevelPage();
        levelView.StartUpdateLevelPageIndex(-1, distance);
    }

    private void ShowCarSelect(GameObject button)
    {
        // Swiping and dragging of the page panel are turned off before leaving, so no page change
        // can start while the scene switches.
        levelView.IsMoveable = false;
        levelView.viewScroll.GetComponent<UIDraggablePanel>().enabled = false;
        UMengConstant.CheckFirstClickCar();
        AudioUtil.PlaySoundEffect(levelView.soundContinue);
        ShowCarSelectInvoke();
    }

    protected void ShowCarSelectInvoke()
    {
        // Tells the car screens they were opened from the level screen in normal mode. These
        // static fields must be set before the scene is replaced.
        CarController.entry = (int)CarController.EntryEnum.level;
        CarView.entry = (int)CarView.EntryEnum.normal;

        SceneConstant.ReplaceScene(this, 0, 1);
    }

    /// <summary>
    /// Called by Create on the first load and on every later reuse. The car view of the common
    /// controller is hidden only when a controller is given.
    /// </summary>
    public void Init(CommonController controller)
    {
        commonController = controller;
        if (commonController)
        {
            commonController.HideCarView();
        }
        levelView.Init();
    }

    public override void Back(GameObject button)
    {
        // A shop panel counts as open when its anchor offset equals its slide-in position. If
        // either shop is open, Back only closes the panels and stays on this screen.
        if (levelView.titleBar.panelN2OShop.positionOffSetIn == levelView.titleBar.panelN2OShop.gameObject.GetComponent<UIAnchor>().pixelOffset
            || levelView.titleBar.panelCoinShop.positionOffSetIn == levelView.titleBar.panelCoinShop.gameObject.GetComponent<UIAnchor>().pixelOffset)
        {
            levelView.titleBar.HideAllPanels();
        }
        else
        {
            levelView.MoveOut();
            BackInvoke();
        }
    }

    protected void BackInvoke()
    {
        Application.LoadLevel("MainScene");
    }

    /// <summary>
    /// With isClean the object is destroyed and assets no longer referenced are unloaded. Otherwise
    /// it is only hidden, so Create can show the same instance again.
    /// </summary>
    public void Remove(bool isClean)
    {
        if (isClean)
        {
            DestroyImmediate(this.gameObject);
            Resources.UnloadUnusedAssets();
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// On the first call the ViewLevel prefab is loaded from Resources. Later calls re-run Init,
    /// resume the view and re-activate the hidden object.
    /// </summary>
    public static void Create(CommonController commonController)
    {
        if (instance==null)
        {
            GameObject temp = (GameObject)Instantiate(Resources.Load("Prefab/View/ViewLevel"));
            instance = temp.GetComponent<LevelController>();
            instance.Init(commonController);
        }
        else
        {
            instance.Init(commonController);
            instance.levelView.Resume();
            instance.gameObject.SetActive(true);
        }
    }

    private void OnVideoButtonClicked(GameObject go)
    {
        // Sets the ad handler to refresh this view, then opens a dialog whose confirm button runs
        // the ad handler's video confirm. 300 is formatted into message string 46.
        CommonSceneAdsHandler.instance.delRefresh = levelView.Refresh;
        ComponentConstant.CreateDialog(null, this, i18n.GetString(45), String.Format(i18n.GetString(46), 300), CommonSceneAdsHandler.instance.OnVideoConfirm, null);  
    }
}
