/*
 * Serializable reply record holding separate time and date bounds, a product ID and a starting
 * rate, all as strings.
 */
using System;

namespace Erplib
{
    [Serializable]
    public class ProductDisAndDisResultInfo
    {
        public string JLBH;
        public string BJ_CJ;
        public string beginTime;
        public string endTime;
        public string beginDate;
        public string endDate;
        public string productId;
        public string rateDiscountBegin;
        public string shopId;
    }
}
