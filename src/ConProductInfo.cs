/*
 * Carries a product's identifying strings and barcode as one serializable lookup parameter.
 */
using System;

namespace Erplib
{
    [Serializable]
    public class ConProductInfo
    {
        public string productId;
        public string deptCode;
        public string shopId;
        public string merchantCode;

        public string barCode;
    }
}
