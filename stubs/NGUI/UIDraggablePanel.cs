// Stands in for NGUI's UIDraggablePanel: a scroll view; only its enabled state is kept.
using UnityEngine;

public class UIDraggablePanel : MonoBehaviour
{
}
