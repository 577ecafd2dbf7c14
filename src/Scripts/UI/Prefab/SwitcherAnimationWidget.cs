using UnityEngine;

// A two-state switch: imgOn shows when it is on, imgOff when it is off.
public class SwitcherAnimationWidget : MonoBehaviour
{
    public UISprite imgOn;
    public UISprite imgOff;

    public void Init(bool isOn)
    {
        SetState(isOn);
    }

    public void On()
    {
        SetState(true);
    }

    public void Off()
    {
        SetState(false);
    }

    private void SetState(bool on)
    {
        imgOn.gameObject.SetActive(on);
        imgOff.gameObject.SetActive(!on);
    }
}
