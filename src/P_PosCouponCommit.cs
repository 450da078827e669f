using System;
using System.Collections.Generic;

namespace Erplib
{
    //P_PosCouponCommit	POS储值商品品券提交
    //sktno	    POS机编号	
    //jlbh	    提交交易的交易流水号
    //fdbh	    服务员编号
    //skydm	    收款员编号
    //————
    //couponPayments	pos机传入的储值商品支付方式信息
    //couponType	储值商品类型/优惠券类型	Int	对应优惠券的相应类型值
    //balance	储值商品余额	Double	
    //——————
    //R_PosCouponCommit	POS储值商品品券提交
    //sktno	    POS机编号	
    //transId	交易流水号	    int	
    //serverBillId	服务器返回的交易号	int	
    //transMoney	交易金额	Double	
    //fdbh	服务员编号	Int	

    /// <summary>
    /// POS储值商品品券提交
    /// </summary>
    public class P_PosCouponCommit
    {
        /// <summary>
        /// Stored-value payments for one transaction.
        /// </summary>
        public string sktno;
        public string jlbh;
        public string fdbh;
        public string skydm;

        public List<P_PosCouponCommitInfo> couponPayments;
    }

    public class P_PosCouponCommitInfo
    {
        public Int32 couponType;
        public double balance;

    }

    /// <summary>
    /// POS储值商品品券提交
    /// </summary>
    public class R_PosCouponCommit
    {
        /// <summary>
        /// Server bill id, needed to reverse the payment later.
        /// </summary>
        public string sktno;
        public int transId;
        public int serverBillId;
        public double transMoney;
        public int fdbh;
    }
}
