using System;

namespace Erplib
{
    //P_PosCouponCancel	POS储值商品品券冲正
    //sktno	    POS机编号	
    //transId	交易流水号	    int	
    //serverBillId	服务器返回的交易号	int	
    //transMoney	交易金额	Double	
    //fdbh	服务员编号	

    /// <summary>
    /// POS储值商品品券冲正
    /// </summary>
    public class P_PosCouponCancel
    {
        /// <summary>
        /// Reversal of a stored-value payment, using the ids from the commit response.
        /// </summary>
        public string sktno;
        public int transId;
        public int serverBillId;
        public double transMoney;
        public string fdbh;
    }
    /// <summary>
    /// POS储值商品品券冲正
    /// </summary>
    public class R_PosCouponCancel
    {
    }
}
