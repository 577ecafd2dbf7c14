// Stands in for NGUI's UITweener: while enabled, moves its value from 'from' to 'to' over 'duration' seconds of game time.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Method
    {
        Linear,
        EaseOut,
    }

    public UITweener.Method method = Method.Linear;
    public float duration = 1f;

    private float factor;

    public void PlayForward()
    {
        enabled = true;
    }

    private void Update()
    {
        factor = Mathf.Clamp01(factor + Time.deltaTime / duration);
        Sample(method == Method.EaseOut ? Mathf.Sin(factor * Mathf.PI * 0.5f) : factor);
        if (factor >= 1f)
            enabled = false;
    }

    protected abstract void Sample(float value);
}
