/*
 * Serializable lookup parameters: four string IDs plus a decimal productPrice.
 */
using System;

namespace Erplib
{
    [Serializable]
    public class ProductDisInfo
    {
        public string productId;
        public string deptCode;
        public string shopId;
        public string merchantCode;
        public decimal productPrice;
    }
}
