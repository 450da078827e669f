/*
 * Defines the request and reply shapes for looking up goods by barcode, one item at a time and in
 * batch. The single lookup sends count as a string and gets back a detail record whose prices and
 * amounts are strings. The batch types use int for price, discount and money and double for
 * counts. The vip blocks on the two requests have the same fields but are distinct types.
 */
using System.Collections.Generic;

namespace Erplib
{
    /// <summary>
    /// 根据条码查询商品信息
    /// </summary>
    public class P_PosGetGoodsInfo
    {
        public P_PosGetGoods_VipInfo vipinfo;
        public string barCode;
        /// <summary>
        /// A string, unlike the double saleCount of the batch types, so the caller must format the
        /// quantity itself.
        /// </summary>
        public string count;
        public string sktno;
        public string fdbh;
    }

    public class P_PosGetGoods_VipInfo
    {
        public string id;
        public string number;
        public int typeId;
        public int preferentialMode;
        public string typeName;
        public string name;
        public double validCent;
        public int maxSaleMoney;
        public int saleMoney;
    }

    /// <summary>
    /// 根据条码查询商品信息
    /// </summary>
    public class R_PosGetGoodsInfo
    {
        /// <summary>
        /// Holds one goods record; it stays null if the reply has no goods object.
        /// </summary>
        public R_PosGetGoodsDetailInfo goods;
    }


    public class R_PosGetGoodsDetailInfo
    {
        public string code;
        public string barCode;
        public string name;
        public string unit;

        public string price;
        public string discount;
        public string saleCount;
        public string saleMoney;
        public string goodsType;

        public string maxSaleCount;
        public string pictureUrl;//图片地址
    }




    /// <summary>
    /// 根据条码查询商品信息（批量）
    /// </summary>
    public class P_PosGetGoodsListInfo
    {
        public List<P_PosGetGoodsListItemInfo> goodsList;
        public P_PosGetGoodsListVipInfo vipinfo;
        public string skydm;
        public string sktno;
        public string fdbh;
    }

    public class P_PosGetGoodsListItemInfo
    {
        public string code;
        public string barCode;
        /// <summary>
        /// Only the batch request item carries deptCode; R_PosGetGoodsListItemInfo lacks it, so it
        /// cannot be taken over from a reply item.
        /// </summary>
        public string deptCode;
        public string name;
        public string unit;
        public int price;
        public int discount;
        public double saleCount;
        public int saleMoney;
        public int goodsType;
        public double maxSaleCount;
        public string pictureUrl;
    }

    public class P_PosGetGoodsListVipInfo
    {
        public string id;
        public string number;
        public int typeId;
        public int preferentialMode;
        public string typeName;
        public string name;
        public double validCent;
        public int maxSaleMoney;
        public int saleMoney;
    }


    /// <summary>
    /// 根据条码查询商品信息
    /// </summary>
    public class R_PosGetGoodsListInfo
    {
        /// <summary>
        /// Returned together with jlbh, int totalMoney and totalDiscount, and a double count.
        /// </summary>
        public List<R_PosGetGoodsListItemInfo> goodsList;
        public string jlbh;
        public int totalMoney;
        public int totalDiscount;
        public double count;
    }

    public class R_PosGetGoodsListItemInfo
    {
        public string code;
        public string barCode;
        public string name;
        public string unit;

        public int price;
        public int discount;
        public double saleCount;
        public int saleMoney;
        public int goodsType;

        public double maxSaleCount;
        public string pictureUrl;
    }
}
