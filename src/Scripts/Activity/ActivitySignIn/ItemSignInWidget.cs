/*
 * Builds one day's tile of the sign-in row from the ItemSignIn prefab and DailyInfoData, places it
 * by its day index, and picks its state from how many days are signed in. Only today's unclaimed
 * tile gets the click delegate and is returned. When that tile is later claimed, SetStateGetted
 * swaps its sprite and clears the click through AbstractWidget.SetDelegate.
 */
using UnityEngine;

/// <summary>
/// 签到项：一天的奖励与状态
/// </summary>
public class ItemSignInWidget : AbstractWidget
{
    public UILabel labDay;
    public UISprite imgAward;
    public UILabel labAward;
    public UISprite imgState;

    public void SetStateGetted()
    {
        imgState.spriteName = "SignInGetted";
        SetDelegate(null);
    }

    public static ItemSignInWidget Create(GameObject parent, int index, UIEventListener.VoidDelegate delSignIn, int signInCount, bool isObtained)
    {
        GameObject go = GameObject.Instantiate(Resources.Load("Prefab/Component/ItemSignIn")) as GameObject;
        go.name = "ItemSignIn" + index;
        Transform xf = go.transform;
        xf.parent = parent.transform;
        // Tiles sit 150 apart starting at -450: index 0 is at -450, index 3 at 0 and index 6 at
        // 450.
        xf.localPosition = new Vector3(-450 + index * 150, 0, 0);
        xf.localScale = new Vector3(1, 1, 1);
        xf.localEulerAngles = parent.transform.localEulerAngles;

        ItemSignInWidget item = go.GetComponent<ItemSignInWidget>();
        DailyInfo info = DailyInfoData.datas[index];
        item.labDay.text = string.Format(i18n.GetString(916), index + 1);
        item.imgAward.spriteName = info.AwardImg;
        item.labAward.text = info.AwardHint;

        // With signInCount 2, days 0 and 1 are got. Day 2 is got if isObtained, otherwise it is
        // today's tile. Day 3 and later are shown as later.
        if (index < signInCount || (index == signInCount && isObtained))
        {
            item.SetStateGetted();
        }
        else if (index == signInCount)
        {
            item.imgState.spriteName = "SignInToday";
            item.SetDelegate(delSignIn);
            // Only today's clickable tile is returned; every other case falls through to null, so
            // callers must check the result.
            return item;
        }
        else
        {
            item.imgState.spriteName = "SignInLater";
        }
        return null;
    }
}
