// Stands in for NGUI's UIInput: the text typed (the host's "type") is the text of its object's UILabel.
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public string text
    {
        get { return GetComponent<UILabel>().text; }
        set { GetComponent<UILabel>().text = value; }
    }
}
