/*
 * Groups five string keys, including the payment state FKQK, that identify one order.
 */
namespace Erplib
{
    public class DPOrderInfo
    {
        public string SHDM;
        public string ShopId;
        public string BMDM;
        public string JLBH;
        public string FKQK;  //付款情况0：未付款;1：已付款;2：代客下单(门店不知道是否付款)
    }
}
