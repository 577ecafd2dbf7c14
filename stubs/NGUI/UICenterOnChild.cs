// Stands in for NGUI's UICenterOnChild: nothing is drawn, so there is no scroll to centre.
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
    /// <summary>
    /// This does nothing here, unlike NGUI, which scrolls to the nearest child.
    /// </summary>
    public void Recenter()
    {
    }
}
