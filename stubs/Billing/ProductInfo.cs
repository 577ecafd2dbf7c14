// Stand-in for the billing SDK's store product (ProductInfo): its price as the store words it.
public class ProductInfo
{
    private string mPriceWord;
    private double mPriceAmount;

    public ProductInfo(string priceWord, double priceAmount)
    {
        mPriceWord = priceWord;
        mPriceAmount = priceAmount;
    }

    public string PriceWord { get { return mPriceWord; } }
    public double PriceAmount { get { return mPriceAmount; } }
}
