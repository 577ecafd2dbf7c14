// Stand-in for the billing SDK's settings (PaymentSettings): every buy id sold for money is its own pay point.
public class PaymentSettings
{
    public static int GetPayPointFromBuyID(int buyId)
    {
        return buyId < 0 ? -1 : buyId;
    }
}
