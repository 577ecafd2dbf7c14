// Stands in for NGUI's UITweener: while enabled, moves its value from 'from' to 'to' over 'duration' seconds of game time.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Method
    {
        Linear,
        EaseIn,
        EaseOut,
        EaseInOut,
    }

    public UITweener.Method method = Method.Linear;
    public float duration = 1f;

    private float factor;

    public float tweenFactor { get { return factor; } }

    public void PlayForward()
    {
        enabled = true;
    }

    public void ResetToBeginning()
    {
        factor = 0f;
        Sample(0f);
    }

    private void Update()
    {
        factor = duration > 0f ? Mathf.Clamp01(factor + Time.deltaTime / duration) : 1f;
        float value = factor;
        if (method == Method.EaseIn)
            value = 1f - Mathf.Cos(factor * Mathf.PI * 0.5f);
        else if (method == Method.EaseOut)
            value = Mathf.Sin(factor * Mathf.PI * 0.5f);
        else if (method == Method.EaseInOut)
            value = factor - Mathf.Sin(factor * Mathf.PI * 2f) / (Mathf.PI * 2f);
        Sample(value);
        if (factor >= 1f)
            enabled = false;
    }

    protected abstract void Sample(float value);
}
