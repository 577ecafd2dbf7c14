// Stand-in for the billing SDK's store catalogue (ProductInfoManager): the store is never reached, so no product is listed and the game shows its own prices.
public class ProductInfoManager
{
    private static ProductInfoManager instance;

    public static ProductInfoManager GetInstance()
    {
        if (instance == null)
        {
            instance = new ProductInfoManager();
        }
        return instance;
    }

    // null: the store has not listed the product
    public ProductInfo GetProduct(string productCode)
    {
        return null;
    }
}
