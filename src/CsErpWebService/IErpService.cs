#pragma warning disable 1591

namespace Erplib.CsErpWebService {
    
    
    /// <summary>
    /// 服务协定接口
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CsErpWebService.IErpService")]
    public interface IErpService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/CashierLogin", ReplyAction="http://tempuri.org/IErpService/CashierLoginResponse")]
        bool CashierLogin(string personCode, string password, string posId, ref Person person, ref string msg);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/GetPosInfo", ReplyAction="http://tempuri.org/IErpService/GetPosInfoResponse")]
        bool GetPosInfo(string posId, int posType, ref PosInfo counter, ref string msg);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/GetPayments", ReplyAction="http://tempuri.org/IErpService/GetPaymentsResponse")]
        bool GetPayments(string posId, ref Payment[] payments, ref string msg);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/LoadPackItem", ReplyAction="http://tempuri.org/IErpService/LoadPackItemResponse")]
        bool LoadPackItem(int id, int shopId, ref Goods[] goodsList, ref string msg);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/GetGoodsInfo", ReplyAction="http://tempuri.org/IErpService/GetGoodsInfoResponse")]
        bool GetGoodsInfo(string code, int backType, int bulkGoodsType, int shopId, ref Goods goods, ref string msg);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/CheckGoodsStock", ReplyAction="http://tempuri.org/IErpService/CheckGoodsStockResponse")]
        bool CheckGoodsStock(int id, int shopId, double saleCount, ref string msg);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/GetBackDiscountBill", ReplyAction="http://tempuri.org/IErpService/GetBackDiscountBillResponse")]
        bool GetBackDiscountBill(int id, int shopId, ref BackDiscountBill bill, ref string msg);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/GetConfig", ReplyAction="http://tempuri.org/IErpService/GetConfigResponse")]
        bool GetConfig(ConfigInfo[] listIn, ref ConfigInfo[] listOut, ref string msg);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/SaveSaleToDatabase", ReplyAction="http://tempuri.org/IErpService/SaveSaleToDatabaseResponse")]
        bool SaveSaleToDatabase(TicketInfo ticketInfo, Member member, Goods[] goodsList, Goods[] packets, Payment[] pays, CashCard[] cardList, ref string msg);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/GetMaxId", ReplyAction="http://tempuri.org/IErpService/GetMaxIdResponse")]
        bool GetMaxId(string posId, ref int id, ref string msg);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/GetOldTicketInfo", ReplyAction="http://tempuri.org/IErpService/GetOldTicketInfoResponse")]
        bool GetOldTicketInfo(string oldPosId, int oldId, ref bool oldTable, ref Member member, ref string clientNo, ref string msg);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/GetOldGoods", ReplyAction="http://tempuri.org/IErpService/GetOldGoodsResponse")]
        bool GetOldGoods(string oldPosId, int shopId, int oldId, bool oldTable, ref BackGoods[] backGoodsList, ref string msg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/GetOldPayments", ReplyAction="http://tempuri.org/IErpService/GetOldPaymentsResponse")]
        bool GetOldPayments(string oldPosId, int oldId, bool oldTable, ref Payment[] payments, ref string message);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/UpdatePassWord", ReplyAction="http://tempuri.org/IErpService/UpdatePassWordResponse")]
        bool UpdatePassWord(int personId, string password, ref string msg);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/GetCrmConfig", ReplyAction="http://tempuri.org/IErpService/GetCrmConfigResponse")]
        bool GetCrmConfig(string posId, ref CrmConfig config, ref string msg);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/GetRclTime", ReplyAction="http://tempuri.org/IErpService/GetRclTimeResponse")]
        bool GetRclTime(ref System.DateTime rclDate, ref string msg);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/GetLimitSaleBill", ReplyAction="http://tempuri.org/IErpService/GetLimitSaleBillResponse")]
        bool GetLimitSaleBill(int id, int shopId, ref LimitSaleBill bill, ref string msg);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/GetStampBill", ReplyAction="http://tempuri.org/IErpService/GetStampBillResponse")]
        bool GetStampBill(int id, string code, int shopId, ref StampBill bill, ref string msg);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/GetBuyOneAddOneList", ReplyAction="http://tempuri.org/IErpService/GetBuyOneAddOneListResponse")]
        bool GetBuyOneAddOneList(int money, int shopId, ref BuyOneAddOneBill[] billList, ref string msg);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/GetVipLimistSale", ReplyAction="http://tempuri.org/IErpService/GetVipLimistSaleResponse")]
        bool GetVipLimistSale(int spid, int vipId, int shopId, ref double saleCount, ref string msg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/DeleteTrans", ReplyAction="http://tempuri.org/IErpService/DeleteTransResponse")]
        bool DeleteTrans(string posId, int transType, int billId, ref string msg);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/WriteTrans", ReplyAction="http://tempuri.org/IErpService/WriteTransResponse")]
        bool WriteTrans(string posId, int transType, int billId, int v1, int v2, ref string msg);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/ReadTrans", ReplyAction="http://tempuri.org/IErpService/ReadTransResponse")]
        bool ReadTrans(string posId, int transType, ref int billId, ref int v1, ref int v2, ref string msg);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/TryOnline", ReplyAction="http://tempuri.org/IErpService/TryOnlineResponse")]
        bool TryOnline();

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/CheckUpload", ReplyAction="http://tempuri.org/IErpService/CheckUploadResponse")]
        bool CheckUpload(string posId, int id, ref string msg);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/UpdatePosStatus", ReplyAction="http://tempuri.org/IErpService/UpdatePosStatusResponse")]
        bool UpdatePosStatus(string posId, int personId, ref string msg);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/GetFtpInfo", ReplyAction="http://tempuri.org/IErpService/GetFtpInfoResponse")]
        bool GetFtpInfo(ref string user, ref string pass, ref string server, ref int port, ref string msg);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/GetDownloadFile", ReplyAction="http://tempuri.org/IErpService/GetDownloadFileResponse")]
        bool GetDownloadFile(int posType, int hardType, string posId, ref DownLoadFile[] fileList, ref DownLoadData[] dataList, ref string msg);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/CheckStation", ReplyAction="http://tempuri.org/IErpService/CheckStationResponse")]
        bool CheckStation(string posId, string mac, ref string msg);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/GetCountDiscountList", ReplyAction="http://tempuri.org/IErpService/GetCountDiscountListResponse")]
        bool GetCountDiscountList(int spid, int shopId, ref CountDiscountBill[] billList, ref string msg);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/GetComboGoodsList", ReplyAction="http://tempuri.org/IErpService/GetComboGoodsListResponse")]
        bool GetComboGoodsList(string spid, int shopId, ref ComboGoods[] goodsList, ref string msg);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/GetComboItemList", ReplyAction="http://tempuri.org/IErpService/GetComboItemListResponse")]
        bool GetComboItemList(int spid, int shopId, ref ComboGoods[] goodsitemList, ref string msg);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/GetManagerCard", ReplyAction="http://tempuri.org/IErpService/GetManagerCardResponse")]
        bool GetManagerCard(string kh, int shopId, ref ManagerCard card, ref string message);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/GetManagerCardDiscountRate", ReplyAction="http://tempuri.org/IErpService/GetManagerCardDiscountRateResponse")]
        bool GetManagerCardDiscountRate(string kh, int shopId, string spfl, ref double discountRate, ref string message);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/GetSaler", ReplyAction="http://tempuri.org/IErpService/GetSalerResponse")]
        bool GetSaler(string personCode, ref Person person, ref string msg);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/GetSalerFromID", ReplyAction="http://tempuri.org/IErpService/GetSalerFromIDResponse")]
        bool GetSalerFromID(int id, ref Person person, ref string msg);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/GetSrchGoodInfo", ReplyAction="http://tempuri.org/IErpService/GetSrchGoodInfoResponse")]
        bool GetSrchGoodInfo(string code, int shopId, ref Goods goods, ref string[] codeList, ref string msg);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/CheckLoginPos", ReplyAction="http://tempuri.org/IErpService/CheckLoginPosResponse")]
        bool CheckLoginPos(string posId, string personcode, ref int personId, ref string personName, ref string msg);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/GetMoney", ReplyAction="http://tempuri.org/IErpService/GetMoneyResponse")]
        bool GetMoney(int code, string posId, int personId, ref int totalmoney, ref string msg);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/SaveMoneyBill", ReplyAction="http://tempuri.org/IErpService/SaveMoneyBillResponse")]
        bool SaveMoneyBill(int shopid, string posId, int personId, int iDJR, string sDJRMC, int cash, PayedOther[] moneyqt, PayedOther[] moneyyhk, PayedOther[] moneyzjk, PayedCash[] moneyxlk, ref int jlbh, ref string msg);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/SaveJKD_SKFSMoney", ReplyAction="http://tempuri.org/IErpService/SaveJKD_SKFSMoneyResponse")]
        bool SaveJKD_SKFSMoney(int shopid, string posId, int personId, int iDJR, string sDJRMC, PayedOther[] moneyqt, PayedOther[] moneyzjk, PayedOther[] moneyyhk, PayedOther[] moneyxnk, PayedOther[] moneyxlk, int mSaveChange, ref int jlbh, ref string msg);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/GetTerminal", ReplyAction="http://tempuri.org/IErpService/GetTerminalResponse")]
        bool GetTerminal(string posId, int shopid, ref string sTerminalNo, ref string msg);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/GetGroupBuyNo", ReplyAction="http://tempuri.org/IErpService/GetGroupBuyNoResponse")]
        bool GetGroupBuyNo(string code, ref string sGroupBuyNo, ref string msg);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/GetCashCardList", ReplyAction="http://tempuri.org/IErpService/GetCashCardListResponse")]
        bool GetCashCardList(string posId, int shopid, ref CashCard[] CardList, ref string msg);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/SaveErrorGoods", ReplyAction="http://tempuri.org/IErpService/SaveErrorGoodsResponse")]
        bool SaveErrorGoods(string posId, int transId, string barcode, string remark, ref string msg);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/GetServerTime", ReplyAction="http://tempuri.org/IErpService/GetServerTimeResponse")]
        bool GetServerTime(ref System.DateTime servertime, ref string msg);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/GetPromotionInfo", ReplyAction="http://tempuri.org/IErpService/GetPromotionInfoResponse")]
        bool GetPromotionInfo(int shopid, ref string retInfo, ref string msg);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/GetCanUseCashCard", ReplyAction="http://tempuri.org/IErpService/GetCanUseCashCardResponse")]
        bool GetCanUseCashCard(int skfs, int hyktype, ref string msg);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/SaveChangePacket", ReplyAction="http://tempuri.org/IErpService/SaveChangePacketResponse")]
        bool SaveChangePacket(int fdbh, string posid, int jlbh, int tranId, int hyid, int money, int leftMoney, int sky, ref string msg);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/GetChangePacketInfo", ReplyAction="http://tempuri.org/IErpService/GetChangePacketInfoResponse")]
        bool GetChangePacketInfo(int fdbh, string posid, int sky, int selfwork, ref int totalmoney, ref string msg);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/GetRePrintTicketInfo", ReplyAction="http://tempuri.org/IErpService/GetRePrintTicketInfoResponse")]
        bool GetRePrintTicketInfo(string posId, int oldId, ref bool oldTable, ref TicketInfo oldTicket, ref Member member, ref string msg);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/GetRePrintGoods", ReplyAction="http://tempuri.org/IErpService/GetRePrintGoodsResponse")]
        bool GetRePrintGoods(string posId, int oldId, bool oldTable, ref Goods[] oldGoodsList, ref string msg);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/GetRePrintPayments", ReplyAction="http://tempuri.org/IErpService/GetRePrintPaymentsResponse")]
        bool GetRePrintPayments(string posId, int oldId, bool oldTable, ref Payment[] payments, ref string msg);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/GetRePrintGoodsInfo", ReplyAction="http://tempuri.org/IErpService/GetRePrintGoodsInfoResponse")]
        bool GetRePrintGoodsInfo(string code, int shopId, ref Goods goods, ref string msg);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/GetReportData", ReplyAction="http://tempuri.org/IErpService/GetReportDataResponse")]
        bool GetReportData(int personId, string posid, string jzrq, ref ReportData ReportDatas, ref ReportSKFSData[] ReportSKFSList, ref string msg);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/SaveAliPay", ReplyAction="http://tempuri.org/IErpService/SaveAliPayResponse")]
        bool SaveAliPay(BFPay bfpay, string posid, int jlbh, int sky, ref string msg);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/QueryTaobao", ReplyAction="http://tempuri.org/IErpService/QueryTaobaoResponse")]
        bool QueryTaobao(string posid, string sTradeNo, int iQueryType, int iTargetJLBH, ref BFPay bfpay, ref string msg);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/SaveWX", ReplyAction="http://tempuri.org/IErpService/SaveWXResponse")]
        bool SaveWX(int workType, BFPay bfpay, string posid, int jlbh, int sky, ref string msg);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/GetMobilePayConfig", ReplyAction="http://tempuri.org/IErpService/GetMobilePayConfigResponse")]
        bool GetMobilePayConfig(string posId, int shopId, ref MobilePayConfig config, ref string msg);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/GetWeChatTradeInfo", ReplyAction="http://tempuri.org/IErpService/GetWeChatTradeInfoResponse")]
        bool GetWeChatTradeInfo(string posid, int sky, string jzrq, ref MobileTradeInfo[] tradeList, ref string msg);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IErpService/GetAlipayTradeInfo", ReplyAction="http://tempuri.org/IErpService/GetAlipayTradeInfoResponse")]
        bool GetAlipayTradeInfo(string posid, int sky, string jzrq, ref MobileTradeInfo[] tradeList, ref string msg);
    }
}

#pragma warning restore 1591
