/*
 * Bundles an order header of string fields with a list of ErpOrderItemSubmitInfo lines; the list
 * starts null, so the caller must create and fill it before the object is sent.
 */
using System.Collections.Generic;

namespace Erplib
{
    public class ErpOrderSubmintInfo
    {
        public string jlbh;
        public string oldJLBH;
        public string oldErpJLBH;
        public string vipId;
        public string vipCardNo; //RETURN:会需要  配审允许:不需要
        public string vipType;//会员类型
        public string deptCode;
        public string shopId;   //ERP shop  必须填
        public string saler;
        public string merchantCode;
        public string orderTarget;

        public List<ErpOrderItemSubmitInfo> erpOrderItemSubmitInfoList;
    }
}
