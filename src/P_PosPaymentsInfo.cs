/*
 * Defines the POS payment call. The request combines an online payment with coupon, points and YHQ
 * offsets, each given as an int amount plus an int ID, and the reply returns every value as a
 * string.
 */
using System.Collections.Generic;

namespace Erplib
{
    /// <summary>
    /// POS支付(线上支付和抵用券)
    /// </summary>
    public class P_PosPaymentsInfo
    {
        public string sktno;
        public string fdbh;
        public string jlbh;
        public string skydm;

        public int id;
        public int payMoney;
        public string payNumber;
        /// <summary>
        /// Serialized under the exact key passWord, which ManagerBasePos.MaskPassword hides in the
        /// request log.
        /// </summary>
        public string passWord;
        public string verifyCode;
        public string terminal_params;
        public string terminalNo;

        public string payType_online;
        public string outTradeno;  //外部交易订单号

        //用抵用券抵的金额
        public int couponpayMoney;
        //用抵用券抵的CouponID
        public int codeCouponId;

        //用积分抵的金额
        public int PointCreditMoney;
        //用积分抵时 返回的积分导入的BillId
        public int PointCreditId;

        //用优惠券抵的金额
        public int YHQMoney;
        //用优惠券抵时 返回的优惠券导入的BillId
        public int YHQId;
    }

    /// <summary>
    /// POS支付(线上支付和抵用券)
    /// </summary>
    public class R_PosPaymentsInfo
    {
        public string jlbh;
        public string id;
        public string payMoney;
        public string payNumber;
        public string balance;
        public string outTradeno;

        /// <summary>
        /// Stays null when the reply omits it.
        /// </summary>
        public List<R_PosPaymentsCouponInfo> couponInfos;
        public string discount;
        public string discountShop;
        public string cent;
        public string totalCent;
    }

    public class R_PosPaymentsCouponInfo
    {
        public string name;
        public string number;
        public string useMoney;
        public string deadLine;
        public string description;
    }
}
