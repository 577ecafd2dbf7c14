using UnityEngine;

// Moves its object between the position it starts at (PosIn) and the positions it is given.
public class SwitchWidget : MonoBehaviour
{
    // how far the object moves out (read by the views that move others with it)
    public Vector3 posOffset;

    private Vector3 posIn;

    private void Awake()
    {
        posIn = transform.localPosition;
    }

    public Vector3 Pos
    {
        set { transform.localPosition = value; }
    }

    public Vector3 PosIn
    {
        get { return posIn; }
    }

    public Vector3 PosOffset
    {
        get { return posOffset; }
    }
}
