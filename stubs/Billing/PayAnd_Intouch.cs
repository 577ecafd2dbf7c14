// Stand-in for the Intouch pay plugin of the billing SDK (PayAnd_Intouch): its product code of a pay point.
public class PayAnd_Intouch : PayPlugin
{
    // "0000" when there is no pay point
    public string GetPayCode(int payPoint)
    {
        if (payPoint < 0)
        {
            return "0000";
        }
        return payPoint.ToString("D4");
    }
}
