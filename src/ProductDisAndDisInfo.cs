/*
 * Serializable lookup parameters: four string IDs plus a VipType.
 */
using System;

namespace Erplib
{
    [Serializable]
    public class ProductDisAndDisInfo
    {
        public string productId;
        public string deptCode;
        public string shopId;
        public string merchantCode;
        public string VipType;
    }
}
