using System.Collections.Generic;

namespace Erplib {
#region IErp interface
    /// <summary>
    /// Every method returns an int status and sets rMsg and every other out parameter, because C#
    /// requires an implementation to assign out parameters on each normal return. Where the docs
    /// give codes, -1 means failure and 1 means success, so callers should compare against those
    /// values rather than treat every nonzero result as success. ErpOrderSubmit is the only method
    /// that takes an isUpdate flag. ErpRefundOrderSubmit has none, so a refund submission cannot
    /// request an update through this contract. ErpOrderCancel and ErpRefundOrderCancel take jlbh
    /// values as a list of strings even though other members use int for jlbh, so callers must
    /// convert them. ErpOrderFh and ErpRefundOrderSh share ErpFhInfo as their input.
    /// ErpOrderPayment and ErpRefundOrderPayment share ErpPaymentInfo. What happens on an empty or
    /// null list input is left to the implementation.
    /// </summary>
    public interface IErp {
        
        /// <summary>
        /// 通过扫描条形码获取小票码信息
        /// </summary>
        /// <param name="ksmInfo"></param>
        /// <param name="ksmInfoList"></param>
        /// <param name="rMsg"></param>
        /// <returns></returns>
        int GetKSMInfos(SingleKSMInfo ksmInfo, out List<SingleKSMResultInfo> ksmInfoList, out string rMsg);

        /// <summary>
        /// 获取当前销售明细(通过通过单个小票码获取多行销售明细信息)
        /// </summary>
        /// <param name="ksmInfo"></param>
        /// <param name="xsmInfoList"></param>
        /// <param name="rMsg"></param>
        /// <returns></returns>
        int GetXSMInfos(SingleKSMInfo ksmInfo, out List<SingleXSMResultInfo> xsmInfoList, out string rMsg);

        /// <summary>
        /// 获取商品适型数据
        /// </summary>
        /// <param name="ksmInfo"></param>
        /// <param name="spsxInfoList"></param>
        /// <param name="rMsg"></param>
        /// <returns></returns>
        int GetSPSXInfos(SingleKSMInfo ksmInfo, out List<SingleSPSXResultInfo> spsxInfoList, out string rMsg);

        /// <summary>
        /// ERP系统改变商品零售单价
        /// </summary>
        /// <param name="InfoList"></param>
        /// <param name="rMsg"></param>
        /// <returns></returns>
        int ChangeSPLSDJ(List<ChangeSPLSDJInfo> InfoList, out string rMsg);

        /// <summary>
        /// POS改变商品零售单价(更换了小票码)
        /// </summary>
        /// <param name="InfoList"></param>
        /// <param name="rMsg"></param>
        /// <returns></returns>
        int SaveSPXSM(SaveSPXSMInfo InfoList, out string rMsg);

        /// <summary>
        /// 查询商品库存
        /// </summary>
        /// <param name="stockProductInfoList"></param>
        /// <param name="stockProductResultInfoList"></param>
        /// <param name="rMsg"></param>
        /// <returns></returns>
        int GetStock(List<StockProductInfo> stockProductInfoList, out List<StockProductResultInfo> stockProductResultInfoList, out string rMsg);

        /// <summary>
        /// ERP获取商品信息
        /// </summary>
        /// <param name="conProductInfo"></param>
        /// <param name="productInfo"></param>
        /// <param name="rMsg"></param>
        /// <returns></returns>
        int GetErpProductInfo(ConProductInfo conProductInfo, out ProductInfo productInfo, out string rMsg);

        /// <summary>
        /// ERP获取促销单折扣
        /// </summary>
        /// <param name="productDisInfo"></param>
        /// <param name="productDisResultInfo"></param>
        /// <param name="rMsg"></param>
        /// <returns></returns>
        int GetErpProductDis(ProductDisInfo productDisInfo, out ProductDisResultInfo productDisResultInfo, out string rMsg);

        /// <summary>
        /// ERP获取促销单折扣 第二版本
        /// </summary>
        /// <param name="productDisInfo"></param>
        /// <param name="ProductDis2ResultInfo"></param>
        /// <param name="rMsg"></param>
        /// <returns></returns>
        int GetErpProductDis2(ProductDisInfo productDisInfo, out ProductDis2ResultInfo ProductDis2ResultInfo, out string rMsg);

        /// <summary>
        /// ERP获取交易优惠及促销单折扣
        /// </summary>
        /// <param name="productDisAndDisInfo"></param>
        /// <param name="productDisAndDisResultInfo"></param>
        /// <param name="rMsg"></param>
        /// <returns></returns>
        int GetErpProductDisAndDis(ProductDisAndDisInfo productDisAndDisInfo, out ProductDisAndDisResultInfo productDisAndDisResultInfo, out string rMsg);

        /// <summary>
        /// 查询店铺订购单
        /// </summary>
        /// <param name="OrderInfo"></param>
        /// <param name="resultInfoList"></param>
        /// <param name="rMsg"></param>
        /// <returns></returns>
        int SrchDPOrder(DPOrderInfo OrderInfo, out List<DPOrderResultInfo> resultInfoList, out string rMsg);

        /// <summary>
        /// 查询店铺订购单(按小票码)
        /// </summary>
        /// <param name="XSMInfo"></param>
        /// <param name="resultInfoList"></param>
        /// <param name="rMsg"></param>
        /// <returns></returns>
        int SrchDPOrder_XSM(SrchDPOrder_XSMInfo XSMInfo, out List<SrchDPOrder_XSMResultInfo> resultInfoList, out string rMsg);

        /// <summary>
        /// 手持机向ERP提交单据包括调入单,调出单,损益单
        /// </summary>
        /// <param name="erpOrderSubmintInfo">提交单据信息</param>
        /// <param name="isUpdate"></param>
        /// <param name="erpOrderItemSubmitResultInfo">返回结果信息</param>
        /// <param name="rMsg">返回结果</param>
        /// <returns>-1操作失败,1操作成功</returns>
        int ErpOrderSubmit(ErpOrderSubmintInfo erpOrderSubmintInfo,bool isUpdate, out ErpOrderItemSubmitResultInfo erpOrderItemSubmitResultInfo, out string rMsg);

        /// <summary>
        /// 作废调入单、调出单、损益单接口
        /// </summary>
        /// <param name="jlbhList"></param>
        /// <param name="rMsg"></param>
        /// <returns>-1操作失败,1操作成功</returns>
        int ErpOrderCancel(List<string> jlbhList, out string rMsg);

        /// <summary>
        /// 记录出入库成本总账信息接口
        /// </summary>
        /// <param name="erpPaymentInfo"></param>
        /// <param name="rMsg"></param>
        /// <returns>-1操作失败,1操作成功</returns>
        int ErpOrderPayment(ErpPaymentInfo erpPaymentInfo, out string rMsg);

        /// <summary>
        /// 水果单发货接口
        /// </summary>
        /// <param name="erpFhInfo"></param>
        /// <param name="rMsg"></param>
        /// <returns>-1操作失败,1操作成功</returns>
        int ErpOrderFh(ErpFhInfo erpFhInfo, out string rMsg);

        #region 退货为新单据

        /// <summary>
        /// 手持机向ERP提交退货单据包括调入单,调出单,损益单
        /// </summary>
        /// <param name="erpOrderSubmintInfo">提交单据信息</param>
        /// <param name="erpOrderItemSubmitResultInfo">返回结果信息</param>
        /// <param name="rMsg">返回结果</param>
        /// <returns>-1操作失败,1操作成功</returns>
        int ErpRefundOrderSubmit(ErpOrderSubmintInfo erpOrderSubmintInfo, out ErpOrderItemSubmitResultInfo erpOrderItemSubmitResultInfo, out string rMsg);

        /// <summary>
        /// 作废退货调入单、调出单、损益单接口
        /// </summary>
        /// <param name="jlbhList"></param>
        /// <param name="rMsg"></param>
        /// <returns>-1操作失败,1操作成功</returns>
        int ErpRefundOrderCancel(List<string> jlbhList, out string rMsg);

        /// <summary>
        /// 退货单记录出入库成本总账信息接口
        /// </summary>
        /// <param name="erpPaymentInfo"></param>
        /// <param name="rMsg"></param>
        /// <returns>-1操作失败,1操作成功</returns>
        int ErpRefundOrderPayment(ErpPaymentInfo erpPaymentInfo, out string rMsg);

        /// <summary>
        /// 退货单水果单收货接口
        /// </summary>
        /// <param name="erpFhInfo">收货单参数</param>
        /// <param name="rMsg">返回结果</param>
        /// <returns>-1操作失败,1操作成功</returns>
        int ErpRefundOrderSh(ErpFhInfo erpFhInfo, out string rMsg);
        #endregion
    }
    #endregion
}
