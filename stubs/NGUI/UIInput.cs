// Stands in for NGUI's UIInput: holds the text typed (the host's "type") and shows it on its object's UILabel.
using UnityEngine;

public class UIInput : MonoBehaviour
{
    private string inputText = string.Empty;

    public string text
    {
        get { return inputText; }
        set
        {
            inputText = value;
            GetComponent<UILabel>().text = value;
        }
    }
}
