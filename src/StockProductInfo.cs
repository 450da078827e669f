/*
 * Carries product identifiers plus saleNum, all as strings.
 */
namespace Erplib
{
    public class StockProductInfo
    {
        public string productId;
        public string deptCode;
        public string shopId;
        public string merchantCode;

        public string saleNum; //isUseSaleNumCount = true 时传递数量
    }
}
