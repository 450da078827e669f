/*
 * Returns productCount as a string, keyed by product, department and shop IDs.
 */
namespace Erplib
{
    public class StockProductResultInfo
    {
        public string productId;
        public string deptCode;
        public string shopId;
        public string productCount;
    }
}
