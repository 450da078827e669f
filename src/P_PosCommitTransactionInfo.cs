/*
 * Defines the request and reply for committing a POS transaction: four string identifiers go out,
 * and coupon records plus cent and totalCent come back, all as strings.
 */
using System.Collections.Generic;

namespace Erplib
{
    /// <summary>
    /// POS提交交易
    /// </summary>
    public class P_PosCommitTransactionInfo
    {
        public string sktno;
        public string jlbh;
        public string fdbh;
        public string skydm;
    }


    /// <summary>
    /// POS提交交易
    /// </summary>
    public class R_PosCommitTransactionInfo
    {
        /// <summary>
        /// Has the same five string fields as R_PosPaymentsCouponInfo but is a separate type, so
        /// values must be copied between the two.
        /// </summary>
        public List<R_PosCommitTransactionCouponInfo> couponInfos;
        public string cent;
        public string totalCent;
    }


    public class R_PosCommitTransactionCouponInfo
    {
        public string name;
        public string number;
        public string useMoney;
        public string deadLine;
        public string description;
    }
}
