/*
 * Defines the prepare-pay call. The request sends a goods list, a vip block and cashier
 * identifiers. The reply returns priced goods, int totals, a jlbh, and the coupon balances and
 * limits; Coupon and CouponPayLimit both key on an int CouponType.
 */
using System.Collections.Generic;

namespace Erplib
{
    public class P_PosPreparePayInfo
    {
        public List<P_PosPreparePayGoodsInfo> goodsList;
        public P_PosPreparePayVipInfo vipinfo;
        public string skydm;
        public string sktno;
        public string fdbh;

        /// <summary>
        /// When unset, jylx, OriginalBillId and OriginalPosId are sent as 0, 0 and null.
        /// </summary>
        public int jylx;
        /// <summary>
        /// The explicit 0 equals the int default, so a new request sends 0 unless it is set.
        /// </summary>
        public int online_jlbh = 0;
        public int OriginalBillId;
        public string OriginalPosId;
    }

    /// <summary>
    /// Has the same fields as P_PosGetGoodsListItemInfo, including deptCode, but is a separate
    /// type, so items must be copied field by field.
    /// </summary>
    public class P_PosPreparePayGoodsInfo
    {
        public string code;
        public string barCode;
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

    public class P_PosPreparePayVipInfo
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

    public class R_PosPreparePayInfo
    {
        public List<R_PosPreparePayGoodsInfo> goodsList;
        public string jlbh;
        public int totalMoney;
        public int totalDiscount;
        public double count;

        public List<Coupon> couponList;
        public List<CouponPayLimit> payLimitList;
    }

    public class R_PosPreparePayGoodsInfo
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

    public class Coupon
    {
        public int CouponType;
        public string CouponTypeName;
        public double balance;
    }

    public class CouponPayLimit
    {
        public int CouponType;
        public double LimitMoney;
    }
}
