/*
 * Describes order lines and their result: each line holds IDs as strings, amounts, quantity and
 * discounts as decimals, and productInx as an int, while the result holds only erpjlbh.
 */
namespace Erplib
{
    /// <summary>
    /// - 商品商家编码  可不填-与商品ID两种取一
    /// </summary>
    public class ErpOrderItemSubmitInfo
    {
        public string productId;
        public string productCode;
        public string productName;
        public decimal productAmount;
        public decimal productNum;
        public string productRootId;
        public string deptCode;
        public decimal backDiscount;
        public decimal frontDiscount;
        public int productInx;
    }

    public class ErpOrderItemSubmitResultInfo
    {
        public string erpjlbh;
    }
}
