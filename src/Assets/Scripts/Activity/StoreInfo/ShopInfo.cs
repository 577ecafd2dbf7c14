/*
 * Holds one store item's configuration: its price type and amount, an optional discount, up to
 * three goods entries and text ids. Both constructors end by calling Init, which builds the
 * BuyInfo that the purchase flow receives. Type fields are kept as ints and turned into TypeInfo
 * through TypeInfoData.datas on each property read. IsGot keeps a claimed flag per GID in
 * PlayerPrefs.
 */
using UnityEngine;

/// <summary>
/// 商店信息
/// </summary>
public class ShopInfo
{
    int mId;
    int mGID;
    int mNameStringId;
    string mShopType;
    string mPlatform;
    bool bCanBuyMulti;

    int mPharseType;
    int mPharseCurrency;
    float? mDiscount;

    int mGoodType;
    int mGoodAmountOrId;

    int mGoodType2;
    int mGoodAmountOrId2;

    int mGoodType3;
    int mGoodAmountOrId3;

    int mDescStringId;
    int mHintStringId;

    BuyInfo mBuyInfo;

    /// <summary>
    /// 构造小表格商品信息
    /// </summary>
    /// <param name="id">ID</param>
    /// <param name="gid">GID</param>
    /// <param name="nameStringId">商品名称</param>
    /// <param name="pharseType">购买方式类型</param>
    /// <param name="pharseCurrency">购买价格</param>
    /// <param name="goodType1">货物类型</param>
    /// <param name="goodCount1">货物数量/车ID/道具时长</param>
    /// <param name="successHintId">提示信息号ID</param>
    public ShopInfo(int id, int gid, int nameStringId, string shopType, string platform, int canBuyMulti,
        int pharseType, int pharseCurrency, float? discount,
        int goodType1, int goodCount1, int? goodType2, int? goodCount2, int? goodType3, int? goodCount3,
        int descStringId, string img, int hintId, int successHintId)
    {
        mId = id;
        mGID = gid;
        mNameStringId = nameStringId;
        mShopType = shopType;
        mPlatform = platform;
        // Only a table value of exactly 1 allows multiple purchases.
        bCanBuyMulti = (canBuyMulti == 1);

        mPharseType = pharseType;
        mPharseCurrency = pharseCurrency;
        mDiscount = discount;

        mGoodType = goodType1;
        mGoodAmountOrId = goodCount1;
        // A missing second or third goods entry becomes type 0 with amount 0, so GoodType2 and
        // GoodType3 then resolve to TypeInfoData.datas[0].
        mGoodType2 = goodType2 != null ? (int)goodType2 : 0;
        mGoodAmountOrId2 = goodCount2 != null ? (int)goodCount2 : 0;
        mGoodType3 = goodType3 != null ? (int)goodType3 : 0;
        mGoodAmountOrId3 = goodCount3 != null ? (int)goodCount3 : 0;

        mDescStringId = descStringId;
        // HintId reads back successHintId; the hintId and img arguments are not stored.
        mHintStringId = successHintId;

        Init();
    }

    /// <summary>
    /// 深拷贝构造
    /// </summary>
    public ShopInfo(ShopInfo info)
    {
        // Copies through the public properties, taking type ids from the resolved TypeInfo
        // objects' Id. Init then builds a new BuyInfo instead of sharing the source's.
        mId = info.Id;
        mGID = info.GID;
        mNameStringId = info.GoodNameId;
        mShopType = info.ShopType;
        mPlatform = info.Platform;
        bCanBuyMulti = info.bCanBuyMulti;
        mPharseType = info.PharseType.Id;
        mPharseCurrency = info.PharseCurrency;
        mDiscount = info.Discount;
        mGoodType = info.GoodType.Id;
        mGoodAmountOrId = info.GoodAmountOrId;
        mGoodType2 = info.GoodType2.Id;
        mGoodAmountOrId2 = info.GoodAmountOrId2;
        mGoodType3 = info.GoodType3.Id;
        mGoodAmountOrId3 = info.GoodAmountOrId3;
        mHintStringId = info.HintId;
        mDescStringId = info.DescId;

        Init();
    }


    #region 工具
    void Init()
    {
        // Only the first goods entry reaches BuyInfo. Gift-shop items pass 8 as the goods type
        // instead of mGoodType. mShopType must equal the enum name exactly, because the comparison
        // is ordinal string equality.
        mBuyInfo = new BuyInfo(mId, mGID, string.Empty,
                mPharseType, mPharseCurrency, ShopType.Equals(ShopInfoManager.ShopType.SHOP_GIFT.ToString()) ? 8 : mGoodType, mGoodAmountOrId,
                null, mHintStringId);
        mBuyInfo.Name = i18n.GetString(mNameStringId);
        // Desc is filled from the hint string id, not from mDescStringId.
        mBuyInfo.Desc = i18n.GetString(mHintStringId);
    }

    #endregion

    #region Properties

    public BuyInfo BuyInfo
    {
        get
        {
            return mBuyInfo;
        }
    }
    /// <summary>
    /// 商品ID 
    /// </summary>
    public int Id
    {
        get { return mId; }
    }

    /// <summary>
    /// 商品GID 
    /// </summary>
    /// <remarks>游戏里的唯一ID，需要重复使用的道具都有GID</remarks>
    public int GID
    {
        get { return mGID; }
    }

    /// <summary>
    /// 商店类型 
    /// </summary>
    public string ShopType
    {
        get { return mShopType; }
    }

    /// <summary>
    /// 支持平台 
    /// </summary>
    public string Platform
    {
        get { return mPlatform; }
    }


    /// <summary>
    /// 商品名称ID 
    /// </summary>
    public int GoodNameId
    {
        get { return mNameStringId; }
    }

    /// <summary>
    /// 是否可以购买多次 
    /// </summary>
    public bool CanBuyMulti
    {
        get { return bCanBuyMulti; }
    }

    /// <summary>
    /// 购买对话框提示信息ID 
    /// </summary>
    public int HintId
    {
        get { return mHintStringId; }
    }

    /// <summary>
    /// 商品描述ID 
    /// </summary>
    public int DescId
    {
        get { return mDescStringId; }
    }

    /// <summary>
    /// 计价方式 
    /// </summary>
    public TypeInfo PharseType
    {
        // Resolved on every read, so an out-of-range type id throws here rather than in the
        // constructor.
        get { return TypeInfoData.datas[mPharseType]; }
    }

    /// <summary>
    /// 计价  
    /// </summary>
    public int PharseCurrency
    {
        get { return mPharseCurrency; }
    }

    /// <summary>
    /// 优惠
    /// </summary>
    public float? Discount { get { return mDiscount; } }

    /// <summary>
    /// 货物类型 
    /// </summary>
    public TypeInfo GoodType
    {
        get { return TypeInfoData.datas[mGoodType]; }
    }

    /// <summary>
    /// 货物数量、汽车ID或道具持续时间 
    /// </summary>
    public int GoodAmountOrId
    {
        get { return mGoodAmountOrId; }
    }

    public TypeInfo GoodType2
    {
        get { return TypeInfoData.datas[mGoodType2]; }
    }

    public int GoodAmountOrId2
    {
        get { return mGoodAmountOrId2; }
    }

    public TypeInfo GoodType3
    {
        get { return TypeInfoData.datas[mGoodType3]; }
    }

    public int GoodAmountOrId3
    {
        get { return mGoodAmountOrId3; }
    }



    /// <summary>
    /// 是否已被领取
    /// </summary>
    public bool IsGot
    {
        get
        {
            // Unset keys default to -1, so an item counts as got only after 1 has been stored.
            return PlayerPrefs.GetInt(GetKeyName(), -1) == 1 ? true : false;
        }
        set
        {
            PlayerPrefs.SetInt(GetKeyName(), value ? 1 : -1);
        }
    }

    private string GetKeyName()
    {
        // Keyed by GID, so items that share a GID share one flag.
        return "is_gift_got" + mGID;
    }
    #endregion
}
