// Stands in for NGUI's UILabel: holds its text and font size.
public class UILabel : UIWidget
{
    private string labelText = string.Empty;
    private int labelFontSize = 20;

    public string text { get { return labelText; } set { labelText = value; } }
    public int fontSize { get { return labelFontSize; } set { labelFontSize = value; } }
}
