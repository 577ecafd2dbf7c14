/*
 * A shared instance records which reward the player asked for and shows a video if PlatformUtil
 * has one. When the platform calls OnAdRewarded, it pays that reward, then calls delRefresh so the
 * screen updates its counts.
 */
using UnityEngine;

// The rewarded videos of the common scene's screens: 300 coins, or 3 N2O.
public class CommonSceneAdsHandler : MadEventHandler
{
    public static CommonSceneAdsHandler instance = new CommonSceneAdsHandler();

    public UIEventListener.VoidDelegate delRefresh;

    private bool isN2O;

    public void OnVideoConfirm(GameObject go)
    {
        // isN2O is set before the video so the reward callback knows which reward to give; a new
        // request made before the reward arrives overwrites it.
        isN2O = false;
        ShowVideo();
    }

    public void OnFreeN2OConfirm(GameObject go)
    {
        isN2O = true;
        ShowVideo();
    }

    private void ShowVideo()
    {
        if (PlatformUtil.QX_HasVideo())
        {
            PlatformUtil.QX_ShowVideo(this);
        }
    }

    public void OnAdClosed(string page)
    {
    }

    public void OnAdRewarded(string page)
    {
        if (isN2O)
        {
            ToastWidget.Toast("get 3 N2Os ");
            GameSettings.AddCountN2O(3);
        }
        else
        {
            ToastWidget.Toast("get 300 coins ");
            GameSettings.AddCountCoin(300);
        }
        if (delRefresh != null)
        {
            delRefresh(null);
        }
    }
}
