/*
 * Serializable reply record for one product. Every field, including productPrice, discountAmount
 * and rateDiscount, is a string, unlike the decimal price in ProductDisInfo, so values must be
 * parsed.
 */
using System;

namespace Erplib
{
    [Serializable]
    public class ProductDisResultInfo
    {
        public string JLBH;
        public string REFNO;
        public string BJ_CJ;
        public string deptCode;
        public string productId;
        public string beginTime;
        public string endTime;
        public string discountAmount;
        public string rateDiscount;
        public string productPrice;
        public string XLZKLX;
        public string CANZKSL;
        public string FDINX;
        public string shopId;
    }
}
