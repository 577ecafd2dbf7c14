// Stands in for NGUI's UIPanel: holds its depth.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    private int panelDepth;

    public int depth { get { return panelDepth; } set { panelDepth = value; } }
}
