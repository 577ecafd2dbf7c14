/// <summary>
/// 购买信息
/// </summary>
public class BuyInfo
{
    /// <summary>
    /// Id and GID are kept for the item's lifetime and never change after construction.
    /// </summary>
    private int mId;
    private int mGID;
    private int mTypeCurrency;
    private int mCurrency;
    private int mTypeItem;
    private int mItemCount;

    /// <summary>
    /// The constructor does not take Name and Desc, so they stay null until a caller assigns them
    /// through their setters.
    /// </summary>
    private string mName;
    private string mDesc;

    /// <summary>
    /// Keeps id, gid and the currency and item values as read-only state.
    /// </summary>
    public BuyInfo(int id, int gid, string img, int typeCurrency, int currency, int typeItem, int itemCount, string extra, int hintId)
    {
        mId = id;
        mGID = gid;
        mTypeCurrency = typeCurrency;
        // Currency is read with TypeCurrency. With type 0, 499 means 4.99 yuan. With type 1, 499
        // is a coin count.
        mCurrency = currency;
        mTypeItem = typeItem;
        mItemCount = itemCount;
    }

    public int Id
    {
        get { return mId; }
    }

    public int GID
    {
        get { return mGID; }
    }

    public string Name
    {
        get { return mName; }
        set { mName = value; }
    }

    public string Desc
    {
        get { return mDesc; }
        set { mDesc = value; }
    }

    /// <summary>
    /// 计价方式 0:RMB(分) 1:金币
    /// </summary>
    public int TypeCurrency
    {
        get { return mTypeCurrency; }
    }

    public int Currency
    {
        get { return mCurrency; }
    }

    public int TypeItem
    {
        get { return mTypeItem; }
    }

    public int ItemCount
    {
        get { return mItemCount; }
    }
}
