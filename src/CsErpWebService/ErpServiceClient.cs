/*
 * Acts as a WCF client proxy for the IErpService contract. Each public method hands its arguments
 * unchanged, in the same order, to the channel that ClientBase builds for the endpoint chosen by
 * the constructor, and returns the service's bool as it is. Arguments marked ref go to the service
 * with their current values and are overwritten with the values in the reply, so callers read
 * results such as person, goods or msg from them after the call. All methods share that one
 * channel, which WCF opens on first use; once a transport error faults it, later calls on the same
 * instance fail too. Transport failures surface as exceptions rather than as a false return.
 */
namespace Erplib.CsErpWebService {
    
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ErpServiceClient : System.ServiceModel.ClientBase<Erplib.CsErpWebService.IErpService>, Erplib.CsErpWebService.IErpService {
        
        /// <remarks/>
        public ErpServiceClient() {
        }
        
        /// <remarks/>
        public ErpServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <remarks/>
        public ErpServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public ErpServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public ErpServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <remarks/>
        public bool CashierLogin(string personCode, string password, string posId, ref Erplib.CsErpWebService.Person person, ref string msg) {
            // The true or false result comes only from the service. The proxy adds no checks, so a
            // null posId or password is passed on rather than rejected here.
            return base.Channel.CashierLogin(personCode, password, posId, ref person, ref msg);
        }
        
        /// <remarks/>
        public bool GetPosInfo(string posId, int posType, ref Erplib.CsErpWebService.PosInfo counter, ref string msg) {
            // counter goes out with whatever the caller holds, even null, and is replaced by the
            // service's PosInfo. posType travels as a plain int with no range check.
            return base.Channel.GetPosInfo(posId, posType, ref counter, ref msg);
        }
        
        /// <remarks/>
        public bool GetPayments(string posId, ref Erplib.CsErpWebService.Payment[] payments, ref string msg) {
            // payments is a ref array, so the caller's reference is swapped for the array
            // deserialized from the reply. An array passed in is not filled in place.
            return base.Channel.GetPayments(posId, ref payments, ref msg);
        }
        
        /// <remarks/>
        public bool LoadPackItem(int id, int shopId, ref Erplib.CsErpWebService.Goods[] goodsList, ref string msg) {
            // goodsList comes back as whatever array the service serialized. The proxy does not
            // inspect it for null or empty.
            return base.Channel.LoadPackItem(id, shopId, ref goodsList, ref msg);
        }
        
        /// <remarks/>
        public bool GetGoodsInfo(string code, int backType, int bulkGoodsType, int shopId, ref Erplib.CsErpWebService.Goods goods, ref string msg) {
            // The proxy forwards backType and bulkGoodsType as raw ints and gives their values no
            // meaning of its own.
            return base.Channel.GetGoodsInfo(code, backType, bulkGoodsType, shopId, ref goods, ref msg);
        }
        
        /// <remarks/>
        public bool CheckGoodsStock(int id, int shopId, double saleCount, ref string msg) {
            // Only msg comes back. saleCount is a double sent by value, so a fractional quantity
            // such as 0.5 reaches the service unchanged.
            return base.Channel.CheckGoodsStock(id, shopId, saleCount, ref msg);
        }
        
        /// <remarks/>
        public bool GetBackDiscountBill(int id, int shopId, ref Erplib.CsErpWebService.BackDiscountBill bill, ref string msg) {
            // bill is replaced by the reply's BackDiscountBill. id and shopId go by value and are
            // not echoed back.
            return base.Channel.GetBackDiscountBill(id, shopId, ref bill, ref msg);
        }
        
        /// <remarks/>
        public bool GetConfig(Erplib.CsErpWebService.ConfigInfo[] listIn, ref Erplib.CsErpWebService.ConfigInfo[] listOut, ref string msg) {
            // listIn is sent by value and is not updated by the call. listOut is a separate ref
            // array filled from the reply, so answers are read from listOut only.
            return base.Channel.GetConfig(listIn, ref listOut, ref msg);
        }
        
        /// <remarks/>
        public bool SaveSaleToDatabase(Erplib.CsErpWebService.TicketInfo ticketInfo, Erplib.CsErpWebService.Member member, Erplib.CsErpWebService.Goods[] goodsList, Erplib.CsErpWebService.Goods[] packets, Erplib.CsErpWebService.Payment[] pays, Erplib.CsErpWebService.CashCard[] cardList, ref string msg) {
            // Six inputs go by value and only msg returns by reference, so the bool and msg are
            // the whole outcome the caller sees.
            return base.Channel.SaveSaleToDatabase(ticketInfo, member, goodsList, packets, pays, cardList, ref msg);
        }
        
        /// <remarks/>
        public bool GetMaxId(string posId, ref int id, ref string msg) {
            // id is both sent and returned. The caller's starting value reaches the service, and
            // after the call returns, id holds the value from the reply.
            return base.Channel.GetMaxId(posId, ref id, ref msg);
        }
        
        /// <remarks/>
        public bool GetOldTicketInfo(string oldPosId, int oldId, ref bool oldTable, ref Erplib.CsErpWebService.Member member, ref string clientNo, ref string msg) {
            // Four ref values come back in one reply: oldTable, member, clientNo and msg.
            // GetOldGoods and GetOldPayments take oldTable as a plain input, so a caller can feed
            // them the value returned here.
            return base.Channel.GetOldTicketInfo(oldPosId, oldId, ref oldTable, ref member, ref clientNo, ref msg);
        }
        
        /// <remarks/>
        public bool GetOldGoods(string oldPosId, int shopId, int oldId, bool oldTable, ref Erplib.CsErpWebService.BackGoods[] backGoodsList, ref string msg) {
            // oldTable is an input here, not ref, and shopId is sent alongside the oldPosId and
            // oldId key.
            return base.Channel.GetOldGoods(oldPosId, shopId, oldId, oldTable, ref backGoodsList, ref msg);
        }
        
        /// <remarks/>
        public bool GetOldPayments(string oldPosId, int oldId, bool oldTable, ref Erplib.CsErpWebService.Payment[] payments, ref string message) {
            // The reply text arrives in a parameter named message rather than msg, but it plays
            // the same ref role.
            return base.Channel.GetOldPayments(oldPosId, oldId, oldTable, ref payments, ref message);
        }
        
        /// <remarks/>
        public bool UpdatePassWord(int personId, string password, ref string msg) {
            // personId and password go by value, so the caller's copies are never changed; only
            // msg returns.
            return base.Channel.UpdatePassWord(personId, password, ref msg);
        }
        
        /// <remarks/>
        public bool GetCrmConfig(string posId, ref Erplib.CsErpWebService.CrmConfig config, ref string msg) {
            // config is overwritten with the service's CrmConfig, selected by posId alone.
            return base.Channel.GetCrmConfig(posId, ref config, ref msg);
        }
        
        /// <remarks/>
        public bool GetRclTime(ref System.DateTime rclDate, ref string msg) {
            // There are no inputs besides the two ref slots. The starting rclDate is still sent,
            // then replaced by the reply's DateTime.
            return base.Channel.GetRclTime(ref rclDate, ref msg);
        }
        
        /// <remarks/>
        public bool GetLimitSaleBill(int id, int shopId, ref Erplib.CsErpWebService.LimitSaleBill bill, ref string msg) {
            // bill receives the reply's LimitSaleBill for the given id and shopId.
            return base.Channel.GetLimitSaleBill(id, shopId, ref bill, ref msg);
        }
        
        /// <remarks/>
        public bool GetStampBill(int id, string code, int shopId, ref Erplib.CsErpWebService.StampBill bill, ref string msg) {
            // Unlike GetLimitSaleBill, a string code is sent alongside id and shopId.
            return base.Channel.GetStampBill(id, code, shopId, ref bill, ref msg);
        }
        
        /// <remarks/>
        public bool GetBuyOneAddOneList(int money, int shopId, ref Erplib.CsErpWebService.BuyOneAddOneBill[] billList, ref string msg) {
            // money is an int, so it carries no fractional part into this call.
            return base.Channel.GetBuyOneAddOneList(money, shopId, ref billList, ref msg);
        }
        
        /// <remarks/>
        public bool GetVipLimistSale(int spid, int vipId, int shopId, ref double saleCount, ref string msg) {
            // saleCount is ref: its starting value is sent and the reply's double replaces it.
            return base.Channel.GetVipLimistSale(spid, vipId, shopId, ref saleCount, ref msg);
        }
        
        /// <remarks/>
        public bool DeleteTrans(string posId, int transType, int billId, ref string msg) {
            // DeleteTrans, WriteTrans and ReadTrans all take the same posId and transType pair as
            // their first two arguments.
            return base.Channel.DeleteTrans(posId, transType, billId, ref msg);
        }
        
        /// <remarks/>
        public bool WriteTrans(string posId, int transType, int billId, int v1, int v2, ref string msg) {
            // billId, v1 and v2 go by value here, whereas ReadTrans takes them as ref parameters.
            return base.Channel.WriteTrans(posId, transType, billId, v1, v2, ref msg);
        }
        
        /// <remarks/>
        public bool ReadTrans(string posId, int transType, ref int billId, ref int v1, ref int v2, ref string msg) {
            // billId, v1 and v2 are each sent with the caller's current values and overwritten by
            // the reply.
            return base.Channel.ReadTrans(posId, transType, ref billId, ref v1, ref v2, ref msg);
        }
        
        /// <remarks/>
        public bool TryOnline() {
            // This is the only call with neither msg nor message. The result is just the bool, and
            // an unreachable service shows up as an exception from the channel rather than false.
            return base.Channel.TryOnline();
        }
        
        /// <remarks/>
        public bool CheckUpload(string posId, int id, ref string msg) {
            // id goes by value and only msg comes back.
            return base.Channel.CheckUpload(posId, id, ref msg);
        }
        
        /// <remarks/>
        public bool UpdatePosStatus(string posId, int personId, ref string msg) {
            // personId goes by value, and no data besides msg returns.
            return base.Channel.UpdatePosStatus(posId, personId, ref msg);
        }
        
        /// <remarks/>
        public bool GetFtpInfo(ref string user, ref string pass, ref string server, ref int port, ref string msg) {
            // Five ref slots, including port as an int, are filled from one reply and pass through
            // this proxy unaltered.
            return base.Channel.GetFtpInfo(ref user, ref pass, ref server, ref port, ref msg);
        }
        
        /// <remarks/>
        public bool GetDownloadFile(int posType, int hardType, string posId, ref Erplib.CsErpWebService.DownLoadFile[] fileList, ref Erplib.CsErpWebService.DownLoadData[] dataList, ref string msg) {
            // fileList and dataList come back as two separate arrays from the same reply.
            return base.Channel.GetDownloadFile(posType, hardType, posId, ref fileList, ref dataList, ref msg);
        }
        
        /// <remarks/>
        public bool CheckStation(string posId, string mac, ref string msg) {
            // posId and mac go by value; the bool reports the outcome, with any text in msg.
            return base.Channel.CheckStation(posId, mac, ref msg);
        }
        
        /// <remarks/>
        public bool GetCountDiscountList(int spid, int shopId, ref Erplib.CsErpWebService.CountDiscountBill[] billList, ref string msg) {
            // spid is an int here, while GetComboGoodsList takes spid as a string.
            return base.Channel.GetCountDiscountList(spid, shopId, ref billList, ref msg);
        }
        
        /// <remarks/>
        public bool GetComboGoodsList(string spid, int shopId, ref Erplib.CsErpWebService.ComboGoods[] goodsList, ref string msg) {
            // goodsList here holds ComboGoods, not the Goods type that LoadPackItem returns under
            // the same parameter name.
            return base.Channel.GetComboGoodsList(spid, shopId, ref goodsList, ref msg);
        }
        
        /// <remarks/>
        public bool GetComboItemList(int spid, int shopId, ref Erplib.CsErpWebService.ComboGoods[] goodsitemList, ref string msg) {
            // goodsitemList is also filled with ComboGoods, keyed by an int spid.
            return base.Channel.GetComboItemList(spid, shopId, ref goodsitemList, ref msg);
        }
        
        /// <remarks/>
        public bool GetManagerCard(string kh, int shopId, ref Erplib.CsErpWebService.ManagerCard card, ref string message) {
            // kh is forwarded as given, and the reply fills card and message.
            return base.Channel.GetManagerCard(kh, shopId, ref card, ref message);
        }
        
        /// <remarks/>
        public bool GetManagerCardDiscountRate(string kh, int shopId, string spfl, ref double discountRate, ref string message) {
            // discountRate is a ref double: its starting value is sent and then replaced by the
            // reply's rate.
            return base.Channel.GetManagerCardDiscountRate(kh, shopId, spfl, ref discountRate, ref message);
        }
        
        /// <remarks/>
        public bool GetSaler(string personCode, ref Erplib.CsErpWebService.Person person, ref string msg) {
            // This looks up a person by code. GetSalerFromID takes an int id instead, and both
            // fill the same Person ref.
            return base.Channel.GetSaler(personCode, ref person, ref msg);
        }
        
        /// <remarks/>
        public bool GetSalerFromID(int id, ref Erplib.CsErpWebService.Person person, ref string msg) {
            // person is replaced by the object deserialized from the reply.
            return base.Channel.GetSalerFromID(id, ref person, ref msg);
        }
        
        /// <remarks/>
        public bool GetSrchGoodInfo(string code, int shopId, ref Erplib.CsErpWebService.Goods goods, ref string[] codeList, ref string msg) {
            // Besides goods, codeList returns as a string array from the same reply.
            return base.Channel.GetSrchGoodInfo(code, shopId, ref goods, ref codeList, ref msg);
        }
        
        /// <remarks/>
        public bool CheckLoginPos(string posId, string personcode, ref int personId, ref string personName, ref string msg) {
            // personId and personName go out with their current values and come back filled from
            // the reply.
            return base.Channel.CheckLoginPos(posId, personcode, ref personId, ref personName, ref msg);
        }
        
        /// <remarks/>
        public bool GetMoney(int code, string posId, int personId, ref int totalmoney, ref string msg) {
            // totalmoney is an int ref, so amounts cross this call as whole numbers.
            return base.Channel.GetMoney(code, posId, personId, ref totalmoney, ref msg);
        }
        
        /// <remarks/>
        public bool SaveMoneyBill(int shopid, string posId, int personId, int iDJR, string sDJRMC, int cash, Erplib.CsErpWebService.PayedOther[] moneyqt, Erplib.CsErpWebService.PayedOther[] moneyyhk, Erplib.CsErpWebService.PayedOther[] moneyzjk, Erplib.CsErpWebService.PayedCash[] moneyxlk, ref int jlbh, ref string msg) {
            // The payment arrays travel in a fixed order: moneyqt, moneyyhk, moneyzjk, then
            // moneyxlk as PayedCash. Swapping two PayedOther arguments compiles but changes what
            // the service receives.
            return base.Channel.SaveMoneyBill(shopid, posId, personId, iDJR, sDJRMC, cash, moneyqt, moneyyhk, moneyzjk, moneyxlk, ref jlbh, ref msg);
        }
        
        /// <remarks/>
        public bool SaveJKD_SKFSMoney(int shopid, string posId, int personId, int iDJR, string sDJRMC, Erplib.CsErpWebService.PayedOther[] moneyqt, Erplib.CsErpWebService.PayedOther[] moneyzjk, Erplib.CsErpWebService.PayedOther[] moneyyhk, Erplib.CsErpWebService.PayedOther[] moneyxnk, Erplib.CsErpWebService.PayedOther[] moneyxlk, int mSaveChange, ref int jlbh, ref string msg) {
            // The order differs from SaveMoneyBill: moneyzjk comes before moneyyhk here, and
            // moneyxlk is PayedOther rather than PayedCash. jlbh returns by ref.
            return base.Channel.SaveJKD_SKFSMoney(shopid, posId, personId, iDJR, sDJRMC, moneyqt, moneyzjk, moneyyhk, moneyxnk, moneyxlk, mSaveChange, ref jlbh, ref msg);
        }
        
        /// <remarks/>
        public bool GetTerminal(string posId, int shopid, ref string sTerminalNo, ref string msg) {
            // sTerminalNo is filled from the reply, looked up by posId and shopid.
            return base.Channel.GetTerminal(posId, shopid, ref sTerminalNo, ref msg);
        }
        
        /// <remarks/>
        public bool GetGroupBuyNo(string code, ref string sGroupBuyNo, ref string msg) {
            // code goes by value, and sGroupBuyNo returns by ref.
            return base.Channel.GetGroupBuyNo(code, ref sGroupBuyNo, ref msg);
        }
        
        /// <remarks/>
        public bool GetCashCardList(string posId, int shopid, ref Erplib.CsErpWebService.CashCard[] CardList, ref string msg) {
            // CardList is replaced by the array in the reply.
            return base.Channel.GetCashCardList(posId, shopid, ref CardList, ref msg);
        }
        
        /// <remarks/>
        public bool SaveErrorGoods(string posId, int transId, string barcode, string remark, ref string msg) {
            // transId, barcode and remark go by value, and only msg returns.
            return base.Channel.SaveErrorGoods(posId, transId, barcode, remark, ref msg);
        }
        
        /// <remarks/>
        public bool GetServerTime(ref System.DateTime servertime, ref string msg) {
            // servertime is replaced by the DateTime in the reply.
            return base.Channel.GetServerTime(ref servertime, ref msg);
        }
        
        /// <remarks/>
        public bool GetPromotionInfo(int shopid, ref string retInfo, ref string msg) {
            // retInfo returns as a single string rather than a typed object.
            return base.Channel.GetPromotionInfo(shopid, ref retInfo, ref msg);
        }
        
        /// <remarks/>
        public bool GetCanUseCashCard(int skfs, int hyktype, ref string msg) {
            // No data returns besides msg, so the bool itself carries the answer.
            return base.Channel.GetCanUseCashCard(skfs, hyktype, ref msg);
        }
        
        /// <remarks/>
        public bool SaveChangePacket(int fdbh, string posid, int jlbh, int tranId, int hyid, int money, int leftMoney, int sky, ref string msg) {
            // All eight values go by value, and only msg comes back.
            return base.Channel.SaveChangePacket(fdbh, posid, jlbh, tranId, hyid, money, leftMoney, sky, ref msg);
        }
        
        /// <remarks/>
        public bool GetChangePacketInfo(int fdbh, string posid, int sky, int selfwork, ref int totalmoney, ref string msg) {
            // totalmoney is the only data returned, as an int.
            return base.Channel.GetChangePacketInfo(fdbh, posid, sky, selfwork, ref totalmoney, ref msg);
        }
        
        /// <remarks/>
        public bool GetRePrintTicketInfo(string posId, int oldId, ref bool oldTable, ref Erplib.CsErpWebService.TicketInfo oldTicket, ref Erplib.CsErpWebService.Member member, ref string msg) {
            // This returns oldTable and member, as GetOldTicketInfo does, plus oldTicket.
            // GetRePrintGoods and GetRePrintPayments take oldTable as an input.
            return base.Channel.GetRePrintTicketInfo(posId, oldId, ref oldTable, ref oldTicket, ref member, ref msg);
        }
        
        /// <remarks/>
        public bool GetRePrintGoods(string posId, int oldId, bool oldTable, ref Erplib.CsErpWebService.Goods[] oldGoodsList, ref string msg) {
            // oldGoodsList is filled with Goods, whereas GetOldGoods returns BackGoods.
            return base.Channel.GetRePrintGoods(posId, oldId, oldTable, ref oldGoodsList, ref msg);
        }
        
        /// <remarks/>
        public bool GetRePrintPayments(string posId, int oldId, bool oldTable, ref Erplib.CsErpWebService.Payment[] payments, ref string msg) {
            // The payments array is replaced by the reply's array for the given posId and oldId.
            return base.Channel.GetRePrintPayments(posId, oldId, oldTable, ref payments, ref msg);
        }
        
        /// <remarks/>
        public bool GetRePrintGoodsInfo(string code, int shopId, ref Erplib.CsErpWebService.Goods goods, ref string msg) {
            // code and shopId select the goods, and goods is overwritten with the reply's object.
            return base.Channel.GetRePrintGoodsInfo(code, shopId, ref goods, ref msg);
        }
        
        /// <remarks/>
        public bool GetReportData(int personId, string posid, string jzrq, ref Erplib.CsErpWebService.ReportData ReportDatas, ref Erplib.CsErpWebService.ReportSKFSData[] ReportSKFSList, ref string msg) {
            // jzrq is a string and its format is not checked here. ReportDatas and ReportSKFSList
            // both return from the same reply.
            return base.Channel.GetReportData(personId, posid, jzrq, ref ReportDatas, ref ReportSKFSList, ref msg);
        }
        
        /// <remarks/>
        public bool SaveAliPay(Erplib.CsErpWebService.BFPay bfpay, string posid, int jlbh, int sky, ref string msg) {
            // bfpay goes by value here, and only msg returns.
            return base.Channel.SaveAliPay(bfpay, posid, jlbh, sky, ref msg);
        }
        
        /// <remarks/>
        public bool QueryTaobao(string posid, string sTradeNo, int iQueryType, int iTargetJLBH, ref Erplib.CsErpWebService.BFPay bfpay, ref string msg) {
            // bfpay is ref here, unlike in SaveAliPay, so the reply's BFPay replaces the caller's
            // object.
            return base.Channel.QueryTaobao(posid, sTradeNo, iQueryType, iTargetJLBH, ref bfpay, ref msg);
        }
        
        /// <remarks/>
        public bool SaveWX(int workType, Erplib.CsErpWebService.BFPay bfpay, string posid, int jlbh, int sky, ref string msg) {
            // workType is the one input SaveWX adds to the parameter list of SaveAliPay.
            return base.Channel.SaveWX(workType, bfpay, posid, jlbh, sky, ref msg);
        }
        
        /// <remarks/>
        public bool GetMobilePayConfig(string posId, int shopId, ref Erplib.CsErpWebService.MobilePayConfig config, ref string msg) {
            // config is replaced by the reply's MobilePayConfig.
            return base.Channel.GetMobilePayConfig(posId, shopId, ref config, ref msg);
        }
        
        /// <remarks/>
        public bool GetWeChatTradeInfo(string posid, int sky, string jzrq, ref Erplib.CsErpWebService.MobileTradeInfo[] tradeList, ref string msg) {
            // jzrq is again a plain string, and tradeList is replaced by the reply's array.
            return base.Channel.GetWeChatTradeInfo(posid, sky, jzrq, ref tradeList, ref msg);
        }
        
        /// <remarks/>
        public bool GetAlipayTradeInfo(string posid, int sky, string jzrq, ref Erplib.CsErpWebService.MobileTradeInfo[] tradeList, ref string msg) {
            // This has the same parameter list as GetWeChatTradeInfo, so the two differ only in
            // the operation invoked on the channel.
            return base.Channel.GetAlipayTradeInfo(posid, sky, jzrq, ref tradeList, ref msg);
        }
    }
}
