/*
 * Holds one result record with its list of PromRulesInfo entries. Every value is a string, so
 * fields such as productNum and rateDiscount must be parsed before arithmetic.
 */
using System;
using System.Collections.Generic;

namespace Erplib
{
    [Serializable]
    public class ProductDis2ResultInfo
    {
        public string JLBH;
        public string REFNO;
        public string BJ_CJ;
        public string deptCode;
        public string productId;
        public string beginTime;
        public string endTime;
        public string promRulesId;
        public string hsmProductId;

        /// <summary>
        /// Starts null; PromRulesInfo is also [Serializable], so entries serialize along with the
        /// parent.
        /// </summary>
        public List<PromRulesInfo> promRulesInfoList;
        public string shopId;
    }

    [Serializable]
    public class PromRulesInfo
    {
        public string promRulesId;
        public string productNum;
        public string maxCount;
        public string rateDiscount;
        public string discountPrice;
        public string EvenDiscountRate;
        public string OddDiscountRate;
        public string FDINX;
    }
}
