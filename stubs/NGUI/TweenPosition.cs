// Stands in for NGUI's TweenPosition: moves the local position.
using UnityEngine;

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void Sample(float value)
    {
        transform.localPosition = Vector3.Lerp(from, to, value);
    }
}
