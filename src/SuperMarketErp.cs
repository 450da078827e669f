/*
 * Adapts the IErp operations to a remote supermarket ERP service reached through a WCF channel,
 * which the constructor opens from a URL over BasicHttpBinding and which every working method then
 * shares. Each method reports 0 for success and -1 for failure, and passes the service's or the
 * exception's message back in rMsg. Sales and refunds turn an ErpPaymentInfo into a ticket, a
 * member, two goods arrays and a payment array, then hand them to SaveSaleToDatabase in a single
 * call. Product and discount lookups map the service's integer amounts back to decimals by
 * dividing by 100. Packaged products then get a second call that loads their sub-items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using BFLogFactory;
using Newtonsoft.Json;

namespace Erplib
{
    public class SuperMarketErp : IErp
    {
        /// <summary>
        /// Static, so every instance writes to the same named log. Both the sale and refund paths
        /// log their full request here, and so does every caught exception.
        /// </summary>
        private static LogWriter log = new LogWriter("SuperMarketErplib");
        private string serviceUrl;
        /// <summary>
        /// Channel built once in the constructor and reused by every call. It stays null when the
        /// constructor gets an empty URL.
        /// </summary>
        private CsErpWebService.IErpService csErpService;

        /// <summary>
        /// The binding is created even for an empty URL but only used when a URL is present.
        /// Without a URL no channel exists, and later service calls fail: the try/catch methods
        /// turn that into -1.
        /// </summary>
        public SuperMarketErp(string serviceUrl){
            this.serviceUrl = serviceUrl;
            BasicHttpBinding bh = new BasicHttpBinding();
            string url = this.serviceUrl;

            if (!string.IsNullOrEmpty(url))
            {
                EndpointAddress ea = new EndpointAddress(url);
                ChannelFactory<CsErpWebService.IErpService> factory = new ChannelFactory<CsErpWebService.IErpService>(bh, ea);
                // CreateChannel returns a proxy that opens its connection on first use, so an
                // unreachable URL surfaces only when a method calls the service.
                csErpService = factory.CreateChannel();
            }
        }

        //按扫描码获取扫描码列表( 果菜/杂货/冻品好像支持.....)
        public int GetKSMInfos(SingleKSMInfo ksmInfo, out List<SingleKSMResultInfo> ksmInfoList, out string rMsg)
        {

            ksmInfoList = null;
            rMsg = "未实现";
            return -1;

        }

        //超市支持( 果菜/杂货/冻品好像支持.....)
        public int GetXSMInfos(SingleKSMInfo ksmInfo, out List<SingleXSMResultInfo> xsmInfoList, out string rMsg)
        {
            
            xsmInfoList = null;
            rMsg = "未实现";
            return -1;

        }

        public int GetSPSXInfos(SingleKSMInfo ksmInfo, out List<SingleSPSXResultInfo> spsxInfoList, out string rMsg)
        {
            
            spsxInfoList = null;
            rMsg = "未实现";
            return -1;

        }
        //更改商品临时售价实体
        public int ChangeSPLSDJ(List<ChangeSPLSDJInfo> InfoList, out string rMsg)
        {
            rMsg = "未实现";
            return -1;
        }

        //单品保存
        public int SaveSPXSM(SaveSPXSMInfo InfoList, out string rMsg)
        {
            rMsg = "未实现";
            return -1;
        }

        /// <summary>
        /// Looks up a barcode in the shop given by ShopId, passing 0 for the two middle arguments.
        /// On success it hands back a new list that has no items added here; this method has no
        /// try/catch, so a non-numeric ShopId throws to the caller.
        /// </summary>
        public int GetXSMInfoList(SingleXSMInfo xsmInfo, out List<SingleXSMResultInfo> xsmInfoList, out string rMsg)
        {
            xsmInfoList = null;
            rMsg = "";
            CsErpWebService.Goods goods = new CsErpWebService.Goods();

            bool result = this.csErpService.GetGoodsInfo(xsmInfo.BARCODE, 0, 0, int.Parse(xsmInfo.ShopId), ref goods, ref rMsg);
            // The returned bool alone decides the result; rMsg carries whatever message the
            // service filled in.
            if (result)
            {
                xsmInfoList = new List<SingleXSMResultInfo>();
                return 0;
            }
            return -1;
        }

        //检查库存
        public int GetStock(List<StockProductInfo> stockProductInfoList, out List<StockProductResultInfo> stockProductResultInfoList, out string rMsg)
        {
            // The result list stays null on every path; callers get only the code and the message.
            stockProductResultInfoList = null;

            try
            {
                rMsg = "";
                // Starts at true so that an empty input list counts as in stock and returns 0.
                bool r = true;//结果
                // Checks each line in order and stops at the first one the service rejects. rMsg
                // then holds that call's message. For example, with lines A, B, C where B fails, C
                // is never checked.
                foreach (StockProductInfo item in stockProductInfoList)
                {
                    // productId, shopId and saleNum are strings parsed as int. Any non-numeric
                    // value throws FormatException, which the catch turns into -1 with the
                    // exception message.
                    r = this.csErpService.CheckGoodsStock(int.Parse(item.productId), int.Parse(item.shopId), int.Parse(item.saleNum), ref rMsg);
                    if (!r)
                    {
                        break;
                    }
                }

                if (r)
                {
                    return 0;
                }
       
                return -1;

            }
            catch(Exception exp)
            {
                // The input list is logged with the exception so the failing request can be
                // traced.
                rMsg = exp.Message;
                log.Error("ErpInterface", stockProductInfoList, exp);
                return -1;
            }

        }

        //查询抵扣券
        public int SrchDPOrder(DPOrderInfo OrderInfo, out List<DPOrderResultInfo> resultInfoList, out string rMsg)
        {
            resultInfoList = null;
            rMsg = "未实现";
            return -1;
        }

        public int SrchDPOrder_XSM(SrchDPOrder_XSMInfo XSMInfo, out List<SrchDPOrder_XSMResultInfo> resultInfoList, out string rMsg)
        {
            resultInfoList = null;
            rMsg = "未实现";
            return -1;
        }

        //订单提交实现
        public int ErpOrderSubmit(ErpOrderSubmintInfo erpOrderSubmintInfo, bool isUpdate, out ErpOrderItemSubmitResultInfo erpOrderItemSubmitResultInfo, out string rMsg)
        {
            erpOrderItemSubmitResultInfo = new ErpOrderItemSubmitResultInfo();
            rMsg = "";

            return 0;

        }
        //取消订单
        public int ErpOrderCancel(List<string> jlbhList, out string rMsg)
        {
            rMsg = "";

            return 0;
            
        }

        //支付
        public int ErpOrderPayment(ErpPaymentInfo erpPaymentInfo, out string rMsg)
        {
            rMsg = "";

            try
            {
                // Sale header: BackTicket false marks a sale rather than a refund. TotalMoney is
                // XSJE scaled by 100 and truncated, so 12.345 becomes 1234. Every int.Parse and
                // the DateTime.Parse of JZRQ throw on bad text; the outer catch then returns -1.
                CsErpWebService.TicketInfo ticketInfo = new CsErpWebService.TicketInfo{
                    BackTicket = false,
                    Change=0,
                    CheckOutDate = DateTime.Parse(erpPaymentInfo.JZRQ),
                    CrmBillId= int.Parse(erpPaymentInfo.XFJLID),
                    Id= int.Parse(erpPaymentInfo.B2C_JLBH),
                    PersonId= int.Parse(erpPaymentInfo.SYY),
                    PosId= erpPaymentInfo.SKTNO,
                    TotalMoney= (int)(erpPaymentInfo.XSJE*100),
                    GroupbuyClientNo="",
                    MangerCardNo=""

                };

                // VIPID and VIPTYPE must parse as int even for non-member sales, or the whole
                // payment fails in the catch.
                CsErpWebService.Member member = new CsErpWebService.Member {
                    MemberId=int.Parse(erpPaymentInfo.VIPID),
                    MemberNo=erpPaymentInfo.HYK_NO,
                    MemberType=int.Parse(erpPaymentInfo.VIPTYPE)
                
                };
                // goods holds normal lines with their full discount breakdown, while goods2 holds
                // lines whose DBSPBJ is "1". Both go to SaveSaleToDatabase as separate arrays.
                List<CsErpWebService.Goods> goods=new List<CsErpWebService.Goods>();
                List<CsErpWebService.Goods> goods2=new List<CsErpWebService.Goods>();


                // Declared outside the loop but reset at the top of each pass, so one line's
                // discounts never leak into the next.
                decimal frontDiscount=0, memberDiscount = 0, backDiscount = 0;
                int discountType = 0, discountBillId = 0, discountBillInx = 0;
                IEnumerable<xsjlc_zkInfo> xsjlcZks=null, xsjlcZks_temp = null;

                foreach (XsjlcInfo thisXsjlc in erpPaymentInfo.Xsjlclist)
                {
                    frontDiscount = 0;
                    memberDiscount = 0;
                    backDiscount = 0;
                    discountType = 0;
                    discountBillId = 0; 
                    discountBillInx = 0;

                    // Discount rows belong to a goods line when their INX equals the line's INX. A
                    // line with no matching rows keeps all discount fields at 0.
                    xsjlcZks = erpPaymentInfo.XSJLC_ZKlist.Where(o=>o.INX==thisXsjlc.INX);
                    if (xsjlcZks != null && xsjlcZks.Count() > 0)
                    {
                        //无vip价不会有10，有vip价无10类型也不会有前台折扣和压后台折扣
                        xsjlcZks_temp = xsjlcZks.Where(o => o.ZKLX == "1");
                        // ZKLX "1" rows are summed into frontDiscount. Type, bill id and bill
                        // index come from the first matching row.
                        if (xsjlcZks_temp != null && xsjlcZks_temp.Count() > 0)
                        {
                            frontDiscount = xsjlcZks_temp.Sum(o => o.ZKJE);
                            discountType = int.Parse(xsjlcZks_temp.ToList()[0].ZKLX);
                            discountBillId = int.Parse(xsjlcZks_temp.ToList()[0].ZKDBH);
                            discountBillInx = int.Parse(xsjlcZks_temp.ToList()[0].ZKDINX);
                        }

                        // ZKLX "11" rows sum into memberDiscount. When present, they overwrite the
                        // type and bill fields set by the "1" group.
                        xsjlcZks_temp = xsjlcZks.Where(o => o.ZKLX == "11");
                        if (xsjlcZks_temp != null && xsjlcZks_temp.Count() > 0)
                        {
                            memberDiscount = xsjlcZks_temp.Sum(o => o.ZKJE);
                            discountType = int.Parse(xsjlcZks_temp.ToList()[0].ZKLX);
                            discountBillId = int.Parse(xsjlcZks_temp.ToList()[0].ZKDBH);
                            discountBillInx = int.Parse(xsjlcZks_temp.ToList()[0].ZKDINX);
                        }
                        // ZKLX "3", "4" and "8" rows sum into backDiscount and are checked last,
                        // so they win the type and bill fields. For example, rows of type "1"
                        // (2.00) and "4" (1.50) on one line give front 2.00, back 1.50,
                        // discountType 4, and the bill id of the first "4" row.
                        xsjlcZks_temp = xsjlcZks.Where(o => o.ZKLX == "3" || o.ZKLX == "4" || o.ZKLX=="8");
                        if (xsjlcZks_temp != null && xsjlcZks_temp.Count() > 0)
                        {
                            backDiscount = xsjlcZks_temp.Sum(o => o.ZKJE);
                            discountType = int.Parse(xsjlcZks_temp.ToList()[0].ZKLX);
                            discountBillId = int.Parse(xsjlcZks_temp.ToList()[0].ZKDBH);
                            discountBillInx = int.Parse(xsjlcZks_temp.ToList()[0].ZKDINX);
                        }
                    }



                    // Any value other than "1", including null, takes the full-detail path.
                    if (thisXsjlc.DBSPBJ != "1")
                    {
                        // SaleMoney adds the line discount back onto XSJE, so it is the amount
                        // before discount. For example, XSJE 18.00 and ZKJE 2.00 give SaleMoney
                        // 2000 and Discount 200. Every amount is multiplied by 100 and truncated
                        // to int.
                        goods.Add(new CsErpWebService.Goods
                        {
                            TicketId = int.Parse(thisXsjlc.TICKINX),
                            Inx = int.Parse(thisXsjlc.INX),
                            Id = int.Parse(thisXsjlc.SP_ID),
                            ShopId = int.Parse(thisXsjlc.FDBH),
                            BarCode = thisXsjlc.SPCODE,
                            Code = thisXsjlc.SPCODE,
                            Price = (int)(thisXsjlc.LSDJ * 100),
                            SaleCount = Convert.ToDouble(thisXsjlc.XSSL),
                            SaleMoney =(int)((thisXsjlc.XSJE + thisXsjlc.ZKJE) *100),


                            Discount = (int)(thisXsjlc.ZKJE*100),
                            DiscountType = discountType,//当商品折扣时
                            DiscountBillId = discountBillId,//0
                            DiscountBillInx = discountBillInx,//0

                            //mj目前打在商品中的currentprice
                            BackDiscount = (int)(backDiscount * 100),//压后台折扣
                            MemberDiscount = (int)(memberDiscount * 100),//vip
                            FrontDiscount = (int)(frontDiscount * 100),

                            ChangeDiscount = 0,
                            PreferentialMoney = (int)(thisXsjlc.YHJE * 100),//优惠金额
                            DecreasePreferential =(int)(thisXsjlc.MBYH*100),
                            DecreaseDiscount =(int)(thisXsjlc.MBZKJE * 100)
                        });

                    }
                    else
                    {

                        // Lines flagged DBSPBJ "1" carry only shop, product, price, count and
                        // their own XSJE. No discount fields and no discount add-back are sent for
                        // them.
                        goods2.Add(new CsErpWebService.Goods
                        {
                            ShopId = int.Parse(thisXsjlc.FDBH),
                            Id = int.Parse(thisXsjlc.SP_ID),
                            Price =(int)(100 * thisXsjlc.LSDJ),

                            SaleCount = Convert.ToDouble(thisXsjlc.XSSL),

                            SaleMoney =(int)(100 * thisXsjlc.XSJE),
                        });

                    
                    }
                }


                List<CsErpWebService.Payment> csPaymentList=new List<CsErpWebService.Payment>();

                // One Payment per tender line. SKFS must parse as int and becomes the payment
                // method id; SKJE and YYJE are scaled by 100 like every other amount.
                foreach (XsjlmInfo item in erpPaymentInfo.Xsjlmlist)
                {
                    csPaymentList.Add(new CsErpWebService.Payment { 
                        Id=int.Parse(item.SKFS),
                        PayedMoney =(int)(item.SKJE*100),
                        MorePayedMoney=(int)(item.YYJE*100)
                    });
                }
                // Sent as an empty array, so the service receives no cash-card entries from this
                // path.
                List<CsErpWebService.CashCard> cashCards=new List<CsErpWebService.CashCard>();

                
                // Everything is submitted in a single call. The service's bool alone decides 0 or
                // -1, and rMsg receives its message.
                bool result = csErpService.SaveSaleToDatabase(ticketInfo, member,goods.ToArray(),goods2.ToArray(), csPaymentList.ToArray(),cashCards.ToArray(), ref rMsg);


              

                // Logs the result together with every argument, including the converted arrays, so
                // a rejected sale can be replayed from the log.
                log.Info("超市销售:",result, "=csErpService.SaveSaleToDatabase(", ticketInfo,member,goods.ToArray(),goods2.ToArray(), csPaymentList.ToArray(),cashCards.ToArray(), rMsg, ")");
                if (result)
                {
                    return 0;
                }

                return -1;

            }
            catch (Exception exp)
            {
                // Any parse failure or service exception ends here; nothing has been saved by this
                // method when the error comes before the service call.
                rMsg = exp.Message;
                log.Error("超市销售-错误",exp);
                return -1;
            }

        }
        //发货
        public int ErpOrderFh(ErpFhInfo erpFhInfo, out string rMsg)
        {
            rMsg = "";

            return 0;
            
        }

        //退货提交
        public int ErpRefundOrderSubmit(ErpOrderSubmintInfo erpOrderSubmintInfo, out ErpOrderItemSubmitResultInfo erpOrderItemSubmitResultInfo, out string rMsg)
        {
            rMsg = "";
            erpOrderItemSubmitResultInfo = new ErpOrderItemSubmitResultInfo();
            rMsg = "";

            return 0;
        }
        //退货取消
        public int ErpRefundOrderCancel(List<string> jlbhList, out string rMsg)
        {
            rMsg = "";

            return 0;
        }
        //退货支付
        public int ErpRefundOrderPayment(ErpPaymentInfo erpPaymentInfo, out string rMsg)
        {
            rMsg = "";

            try
            {
                // Refund header: BackTicket true plus OldId and OldPosId, which point at the
                // original sale's ticket and till. OLDSKTJLBH must parse as int, or the refund
                // fails in the catch with -1.
                CsErpWebService.TicketInfo ticketInfo = new CsErpWebService.TicketInfo
                {
                    BackTicket = true,
                    Change = 0,
                    CheckOutDate = DateTime.Parse(erpPaymentInfo.JZRQ),
                    CrmBillId = int.Parse(erpPaymentInfo.XFJLID),
                    Id = int.Parse(erpPaymentInfo.B2C_JLBH),
                    PersonId = int.Parse(erpPaymentInfo.SYY),
                    PosId = erpPaymentInfo.SKTNO,
                    TotalMoney = (int)(erpPaymentInfo.XSJE * 100),
                    GroupbuyClientNo = "",
                    MangerCardNo = "",
                    OldId=int.Parse(erpPaymentInfo.OLDSKTJLBH),
                    OldPosId=erpPaymentInfo.OLDSKTNO
               
                };

                // Member, goods and payment arrays are built exactly as in ErpOrderPayment, so a
                // change to the sale mapping usually needs the same change here.
                CsErpWebService.Member member = new CsErpWebService.Member
                {
                    MemberId = int.Parse(erpPaymentInfo.VIPID),
                    MemberNo = erpPaymentInfo.HYK_NO,
                    MemberType = int.Parse(erpPaymentInfo.VIPTYPE)

                };
                List<CsErpWebService.Goods> goods = new List<CsErpWebService.Goods>();
                List<CsErpWebService.Goods> goods2 = new List<CsErpWebService.Goods>();


                decimal frontDiscount = 0, memberDiscount = 0, backDiscount = 0;
                int discountType = 0, discountBillId = 0, discountBillInx = 0;
                IEnumerable<xsjlc_zkInfo> xsjlcZks = null, xsjlcZks_temp = null;

                // Same per-line reset and discount grouping as the sale path: type "1" is front,
                // "11" is member, and "3"/"4"/"8" is back. The last group found sets the type and
                // bill fields.
                foreach (XsjlcInfo thisXsjlc in erpPaymentInfo.Xsjlclist)
                {
                    frontDiscount = 0;
                    memberDiscount = 0;
                    backDiscount = 0;
                    discountType = 0;
                    discountBillId = 0;
                    discountBillInx = 0;

                    // Matched by INX. Rows whose INX matches no goods line are ignored.
                    xsjlcZks = erpPaymentInfo.XSJLC_ZKlist.Where(o => o.INX == thisXsjlc.INX);
                    if (xsjlcZks != null && xsjlcZks.Count() > 0)
                    {
                        //无vip价不会有10，有vip价无10类型也不会有前台折扣和压后台折扣
                        xsjlcZks_temp = xsjlcZks.Where(o => o.ZKLX == "1");
                        if (xsjlcZks_temp != null && xsjlcZks_temp.Count() > 0)
                        {
                            frontDiscount = xsjlcZks_temp.Sum(o => o.ZKJE);
                            discountType = int.Parse(xsjlcZks_temp.ToList()[0].ZKLX);
                            discountBillId = int.Parse(xsjlcZks_temp.ToList()[0].ZKDBH);
                            discountBillInx = int.Parse(xsjlcZks_temp.ToList()[0].ZKDINX);
                        }

                        xsjlcZks_temp = xsjlcZks.Where(o => o.ZKLX == "11");
                        if (xsjlcZks_temp != null && xsjlcZks_temp.Count() > 0)
                        {
                            memberDiscount = xsjlcZks_temp.Sum(o => o.ZKJE);
                            discountType = int.Parse(xsjlcZks_temp.ToList()[0].ZKLX);
                            discountBillId = int.Parse(xsjlcZks_temp.ToList()[0].ZKDBH);
                            discountBillInx = int.Parse(xsjlcZks_temp.ToList()[0].ZKDINX);
                        }
                        xsjlcZks_temp = xsjlcZks.Where(o => o.ZKLX == "3" || o.ZKLX == "4" || o.ZKLX == "8");
                        if (xsjlcZks_temp != null && xsjlcZks_temp.Count() > 0)
                        {
                            backDiscount = xsjlcZks_temp.Sum(o => o.ZKJE);
                            discountType = int.Parse(xsjlcZks_temp.ToList()[0].ZKLX);
                            discountBillId = int.Parse(xsjlcZks_temp.ToList()[0].ZKDBH);
                            discountBillInx = int.Parse(xsjlcZks_temp.ToList()[0].ZKDINX);
                        }
                    }



                    // A DBSPBJ of "1" sends the line to goods2 with only its basic fields, as in
                    // the sale path.
                    if (thisXsjlc.DBSPBJ != "1")
                    {
                        // Refund quantities and amounts are passed in with the sign they carry;
                        // nothing here negates them, and BackTicket alone marks the direction.
                        goods.Add(new CsErpWebService.Goods
                        {
                            TicketId = int.Parse(thisXsjlc.TICKINX),
                            Inx = int.Parse(thisXsjlc.INX),
                            Id = int.Parse(thisXsjlc.SP_ID),
                            ShopId = int.Parse(thisXsjlc.FDBH),
                            BarCode = thisXsjlc.SPCODE,
                            Code = thisXsjlc.SPCODE,
                            Price = (int)(thisXsjlc.LSDJ * 100),
                            SaleCount = Convert.ToDouble(thisXsjlc.XSSL),
                            SaleMoney = (int)((thisXsjlc.XSJE + thisXsjlc.ZKJE) * 100),


                            Discount = (int)(thisXsjlc.ZKJE * 100),
                            DiscountType = discountType,//当商品折扣时
                            DiscountBillId = discountBillId,//0
                            DiscountBillInx = discountBillInx,//0

                            //mj目前打在商品中的currentprice
                            BackDiscount = (int)(backDiscount * 100),//压后台折扣
                            MemberDiscount = (int)(memberDiscount * 100),//vip
                            FrontDiscount = (int)(frontDiscount * 100),

                            ChangeDiscount = 0,
                            PreferentialMoney = (int)(thisXsjlc.YHJE * 100),//优惠金额
                            DecreasePreferential = (int)(thisXsjlc.MBYH * 100),
                            DecreaseDiscount = (int)(thisXsjlc.MBZKJE * 100)
                        });

                    }
                    else
                    {

                        // Reduced goods entry: SaleMoney uses XSJE alone, with no discount added
                        // back.
                        goods2.Add(new CsErpWebService.Goods
                        {
                            ShopId = int.Parse(thisXsjlc.FDBH),
                            Id = int.Parse(thisXsjlc.SP_ID),
                            Price = (int)(100 * thisXsjlc.LSDJ),

                            SaleCount = Convert.ToDouble(thisXsjlc.XSSL),

                            SaleMoney = (int)(100 * thisXsjlc.XSJE),
                        });


                    }
                }


                List<CsErpWebService.Payment> csPaymentList = new List<CsErpWebService.Payment>();

                // Refund tenders map SKFS, SKJE and YYJE the same way as sale tenders.
                foreach (XsjlmInfo item in erpPaymentInfo.Xsjlmlist)
                {
                    csPaymentList.Add(new CsErpWebService.Payment
                    {
                        Id = int.Parse(item.SKFS),
                        PayedMoney = (int)(item.SKJE * 100),
                        MorePayedMoney = (int)(item.YYJE * 100)
                    });
                }
                List<CsErpWebService.CashCard> cashCards = new List<CsErpWebService.CashCard>();


                // Refunds use the same SaveSaleToDatabase call as sales; only the header fields
                // tell them apart.
                bool result = csErpService.SaveSaleToDatabase(ticketInfo, member, goods.ToArray(), goods2.ToArray(), csPaymentList.ToArray(), cashCards.ToArray(), ref rMsg);




                log.Info("超市退货:",result, "=csErpService.SaveSaleToDatabase(", ticketInfo, member, goods.ToArray(), goods2.ToArray(), csPaymentList.ToArray(), cashCards.ToArray(), rMsg, ")");
                if (result)
                {
                    return 0;
                }

                return -1;

            }
            catch (Exception exp)
            {
                // The exception message replaces rMsg, and the exception is logged under the
                // refund label.
                rMsg = exp.Message;
                log.Error("超市退货-出错",exp);
                return -1;
            }
        }
        //退货发货
        public int ErpRefundOrderSh(ErpFhInfo erpFhInfo, out string rMsg)
        {
            rMsg = "";

            return 0;
        }

        //获取erp商品信息
        public int GetErpProductInfo(ConProductInfo conProductInfo, out ProductInfo productInfo, out string rMsg)
        {
            rMsg = "";
            productInfo = null;
            try
            {
                CsErpWebService.Goods goods=null;
                productInfo = null;
                // Either a false result or a null goods counts as not found and returns -1. rMsg
                // keeps whatever the service set.
                if (!csErpService.GetGoodsInfo(conProductInfo.barCode, 0, 0, int.Parse(conProductInfo.shopId), ref goods, ref rMsg)
                    || goods == null)
                    return -1;
                // Converts the integer amounts back to decimals. The result is returned even if
                // the later sub-item lookup fails.
                productInfo = GetProductInfoFromGoods(goods);

                // Only packaged products trigger the second service call, which uses the resolved
                // product Id rather than the barcode.
                if (productInfo.Packaged)//打包子商品
                {
                    List<ProductInfo> subProductInfoList = new List<ProductInfo>();
                    // A failed sub-item lookup leaves subProductInfoList unset but still returns
                    // 0. Its out parameter also overwrites rMsg with the sub-lookup's message.
                    if (GetSubErpProductInfo(productInfo.Id, productInfo.ShopId, out subProductInfoList, out rMsg) == 0)
                    {
                        productInfo.subProductInfoList = subProductInfoList;
                    }
                }
        
                return 0;
            }
            catch (Exception exp)
            {
                // Covers a non-numeric shopId, channel errors and conversion errors; productInfo
                // may already be set when a late step throws.
                rMsg = exp.Message;
                log.Error("查询单品",exp);
                return -1;
            }
        }
        /// <summary>
        /// 全部为00-99，币种转换
        /// </summary>
        /// <param name="goods"></param>
        /// <returns></returns>
        private ProductInfo GetProductInfoFromGoods(CsErpWebService.Goods goods)
        {
            // Every money field is divided by 100, so Price 1250 becomes 12.50. ContractId, counts
            // and ids are copied without scaling. DiscountBillId is taken from DmBillId and
            // DiscountBillInx from Inx, so each pair of fields shares one source.
            return new ProductInfo
            {
                BackDiscount = Convert.ToDecimal(goods.BackDiscount) / 100,
                BarCode = goods.BarCode,
                CanDecimal = goods.CanDecimal,
                ChangeDiscount = Convert.ToDecimal(goods.ChangeDiscount) / 100,
                ClassType = goods.ClassType,
                Code = goods.Code,
                ContractId = Convert.ToDecimal(goods.ContractId),
                CtrlNegSell = goods.CtrlNegSell,
                DecreaseDiscount = Convert.ToDecimal(goods.DecreaseDiscount) / 100,
                DecreasePreferential = Convert.ToDecimal(goods.DecreasePreferential) / 100,
                DiscountBillId = goods.DmBillId,
                DiscountBillInx = goods.Inx,
                DiscountCount = goods.DiscountCount,
                DiscountType = goods.DiscountType,
                DmBillId = goods.DmBillId,
                DmPrice = Convert.ToDecimal(goods.DmPrice) / 100,
                FrontDiscount = Convert.ToDecimal(goods.FrontDiscount) / 100,
                Id = goods.Id,
                Inx = goods.Inx,
                GoodsType = goods.GoodsType,
                Logo = goods.Logo,
                isCombo = goods.isCombo,
                Price = Convert.ToDecimal(goods.Price) / 100,
                SaleCount = goods.SaleCount,
                Discount = Convert.ToDecimal(goods.Discount) / 100,
                GtspzkPrice = Convert.ToDecimal(goods.GtspzkPrice) / 100,
                MemberDiscount = Convert.ToDecimal(goods.MemberDiscount) / 100,
                MinPrice = Convert.ToDecimal(goods.MinPrice) / 100,
                Name = goods.Name,
                Packaged = goods.Packaged,
                PreferentialMoney = Convert.ToDecimal(goods.PreferentialMoney) / 100,
                SaleMoney = Convert.ToDecimal(goods.SaleMoney) / 100,
                ShopId = goods.ShopId,
                Status = goods.Status,
                Szspbj = goods.Szspbj,
                TicketId = goods.TicketId,
                Unit = goods.Unit,
                VipPrice = Convert.ToDecimal(goods.VipPrice) / 100,
                Wgbj = goods.Wgbj
            };
        }
        //获取打包子商品列表
        private int GetSubErpProductInfo(int productId, int fdbh, out List<ProductInfo> productInfoList, out string rMsg)
        {
            rMsg = "";
            productInfoList = null;
            try
            {
                // Loaded by product id and shop number. A false result or null array returns -1
                // with a null list.
                CsErpWebService.Goods[] goodsList=null;
                productInfoList = null;
                //打包子商品编码没有，用条码查也查不到。erp有接口用商品编码查子商品的，只能通过条码查主商品拿到商品编码
                if (!csErpService.LoadPackItem(productId, fdbh, ref goodsList, ref rMsg) || goodsList==null)
                    return -1;
                // An empty array from the service yields an empty list and 0.
                productInfoList = new List<ProductInfo>();
                // Each sub-item goes through the same conversion as the parent, so its amounts are
                // divided by 100 too.
                foreach (CsErpWebService.Goods goods in goodsList)
                {
                    productInfoList.Add(GetProductInfoFromGoods(goods));
                }
                return 0;
            }
            catch (Exception exp)
            {
                rMsg = exp.Message;
                log.Error("获取打包子商品",exp);
                return -1;
            }
        }

        //获取erp商品折扣信息
        public int GetErpProductDis(ProductDisInfo productDisInfo,  out ProductDisResultInfo productDisResultInfo, out string rMsg)
        {
            productDisResultInfo = null;
            rMsg = "";
            CsErpWebService.BackDiscountBill backDiscountBill=null;
            try
            {

                // Both a true result and a non-null bill are required; otherwise the method
                // returns -1 with a null result.
                if (csErpService.GetBackDiscountBill(int.Parse(productDisInfo.productId), int.Parse(productDisInfo.shopId),
                    ref backDiscountBill, ref rMsg) && backDiscountBill!=null)
                {
                    productDisResultInfo=new ProductDisResultInfo();
                    productDisResultInfo.beginTime=DateTime.Now.AddDays(-1).ToString();//返回后台折扣信息用不上这2个日期，但不得不传，尽量传一个能让前台保存后台折扣的日期范围
                    productDisResultInfo.endTime = DateTime.Now.AddDays(1).ToString();
                    // BJ_CJ "0" here and "1" in GetErpProductDis2 mark which kind of discount
                    // result the caller received.
                    productDisResultInfo.BJ_CJ = "0";
                    productDisResultInfo.deptCode = productDisInfo.deptCode;
                    // DiscountMoney is divided by 100 and printed with two decimals, so 350
                    // becomes "3.50". rateDiscount is printed with four decimals.
                    productDisResultInfo.discountAmount =((decimal)backDiscountBill.DiscountMoney / 100).ToString("F2");
                    productDisResultInfo.JLBH = backDiscountBill.BillId.ToString();
                    productDisResultInfo.productId = productDisInfo.productId;
                    productDisResultInfo.rateDiscount = backDiscountBill.DiscountRate.ToString("F4");
                    productDisResultInfo.REFNO = "0";
                    productDisResultInfo.productPrice = "0";
                    // Remaining discounted quantity: LimitCount 10 with DiscountedCount 3 gives
                    // "7". XLZKLX is "1" only when a positive limit exists.
                    productDisResultInfo.CANZKSL = (backDiscountBill.LimitCount - backDiscountBill.DiscountedCount).ToString();
                    productDisResultInfo.XLZKLX = backDiscountBill.LimitCount > 0 ?"1":"0" ;
                    productDisResultInfo.FDINX = backDiscountBill.Inx.ToString();
                    productDisResultInfo.shopId = productDisInfo.shopId;
                    return 0;
                }
                return -1;
            }
            catch (Exception exp)
            {
                rMsg = exp.Message;
                log.Error("获取erp 后台折扣",exp);
                return -1;
            }
        }

        //超市支持 获取erp商品折扣信息2(量贩)
        public int GetErpProductDis2(ProductDisInfo productDisInfo, out ProductDis2ResultInfo productDis2ResultInfo, out string rMsg)
        {
            productDis2ResultInfo = null;
            rMsg = "";
            CsErpWebService.CountDiscountBill[] countDiscountBill =null;
            try
            {
                
                // Returns every quantity-discount bill for the product in the shop. A false
                // result, a null array or an empty array all give -1.
                bool r = csErpService.GetCountDiscountList(int.Parse(productDisInfo.productId), int.Parse(productDisInfo.shopId),
                    ref countDiscountBill, ref rMsg);
                if ( r && countDiscountBill != null && countDiscountBill.Length>0)
                {
                    productDis2ResultInfo = new ProductDis2ResultInfo();
                    // All bills are folded into one result. The header fields come from the first
                    // bill, and each bill, the first included, adds one rule.
                    for (int i = 0; i < countDiscountBill.Length; i++)
                    {
                        // Only the first pass fills the header and creates the rule list that
                        // later passes append to, so JLBH names the first bill only.
                        if (i == 0)
                        {
                            productDis2ResultInfo = new ProductDis2ResultInfo();
                            productDis2ResultInfo.beginTime = DateTime.Now.AddDays(-1).ToString();
                            productDis2ResultInfo.endTime = DateTime.Now.AddDays(1).ToString();
                            productDis2ResultInfo.BJ_CJ = "1";
                            productDis2ResultInfo.deptCode = productDisInfo.deptCode;
                            productDis2ResultInfo.JLBH = countDiscountBill[i].BillId.ToString();
                            productDis2ResultInfo.productId = productDisInfo.productId;
                            productDis2ResultInfo.REFNO = "0";
                            // The header's promRulesId is "0", the same id as the first rule,
                            // since rule ids are the array indexes.
                            productDis2ResultInfo.promRulesId =i.ToString();
                            productDis2ResultInfo.shopId = productDisInfo.shopId;

                            productDis2ResultInfo.promRulesInfoList = new List<PromRulesInfo>();
                        }

                        // discountPrice is the caller's productPrice less the bill's
                        // DiscountPrice, which is in hundredths. For example, productPrice 10.00
                        // and DiscountPrice 150 give (1000 - 150) / 100 = "8.5000". Rates are
                        // printed with four decimals.
                        productDis2ResultInfo.promRulesInfoList.Add(new PromRulesInfo
                            {
                                productNum=countDiscountBill[i].MinCount.ToString(),
                                promRulesId=i.ToString(),
                                rateDiscount=countDiscountBill[i].DiscountRate.ToString("F4"),
                                discountPrice=((productDisInfo.productPrice*100 - countDiscountBill[i].DiscountPrice)/100).ToString("F4"),
                                EvenDiscountRate=countDiscountBill[i].EvenDiscountRate.ToString("F4"),
                                maxCount=countDiscountBill[i].MaxCount.ToString(),
                                OddDiscountRate=countDiscountBill[i].OddDiscountRate.ToString("F4"),
                                FDINX=countDiscountBill[i].Inx.ToString()
                            });
                    }
                    // Reached only when at least one bill was mapped, so promRulesInfoList is
                    // never empty on success.
                    return 0;
                }
                return -1;
            }
            catch (Exception exp)
            {
                // Parse errors in productId or shopId land here as well as service errors;
                // productDis2ResultInfo may be partly filled when a later bill throws.
                rMsg = exp.Message;
                log.Error("获取erp 量贩折扣",exp);
                return -1;
            }
        }


        /// <summary>
        /// 超市没有查看商品是否有促销的，暂不实现
        /// </summary>
        /// <param name="productDisAndDisInfo"></param>
        /// <param name="productDisAndDisResultInfo"></param>
        /// <param name="rMsg"></param>
        /// <returns></returns>
        public int GetErpProductDisAndDis(ProductDisAndDisInfo productDisAndDisInfo, out ProductDisAndDisResultInfo productDisAndDisResultInfo, out string rMsg)
        {
            productDisAndDisResultInfo = null;
            rMsg = "";

            return -1;
        }
    }
}
