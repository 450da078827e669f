/*
 * Wraps a remote ERP service whose single entry point takes one JSON string and returns one JSON
 * string, and exposes each remote function as a typed IErp method. Every public method that calls
 * the service builds a request of the form {"FUNCNAME":name,"args":...}, passes it to
 * ServiceInterface, then reads FLAG, MSG and CONTENT from the reply. FLAG "0" returns 0; any other
 * value returns -1 with MSG copied into rMsg. On success, query methods parse CONTENT as a JSON
 * object, take one named array from it and copy selected fields into result objects as strings.
 * The instance keeps only the service URL, a static log writer is shared by all instances, and no
 * call depends on another having run first.
 */
using BFLogFactory;
using Erplib.ErpWebService;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Web;

namespace Erplib
{
    //𐘚𐘛 U掌柜接口
    public class BaseErp : IErp
    {
        /// <summary>
        /// Static, so every BaseErp instance writes through this one log writer; ServiceInterface
        /// is its only user, logging each request together with its reply or its exception.
        /// </summary>
        private static LogWriter log = new LogWriter("Erplib");

        /// <summary>
        /// Set once at construction; ServiceInterface applies it to a fresh proxy on every call, so
        /// separate instances can point at different servers.
        /// </summary>
        private string serviceUrl;
        public BaseErp(string serviceUrl) {
            this.serviceUrl = serviceUrl;
        }

        //𐘜𐘝
        private string ServiceInterface(string pram)
        {
            try
            {
                // A new proxy is created for every call and nothing is cached, so the URL assigned
                // next is the only state carried in, and concurrent calls on one instance never
                // share a proxy object.
                Service1 s = new Service1();
                s.Url = serviceUrl;
                // The whole request, including which remote function to run, travels in this one
                // string; the reply string goes back to the caller unchanged, and every caller
                // then indexes FLAG, MSG and CONTENT in it.
                string rs = s.InterFace1(pram);
                // Logged only after a reply arrives, so a failed call leaves just the error entry
                // written in the catch below.
                log.Info("ErpInterface", pram, rs);
                return rs;
            }
            catch (Exception ex)
            {
                // The exception is logged with the request that was being sent and then handled
                // here, so it never reaches the public methods.
                log.Error("ErpInterface", pram, ex);
                // On a transport error a failure reply is made up in the service's own form, so
                // every caller returns -1 with the exception text in rMsg.
                return JsonConvert.SerializeObject(new { FLAG = "-1", MSG = ex.Message, CONTENT = "" });
            }
        }

        //𐘞𐘟 库石码基础资料下载
        public int GetKSMInfos(SingleKSMInfo ksmInfo, out List<SingleKSMResultInfo> ksmInfoList, out string rMsg)
        {
            ksmInfoList = null;
            rMsg = "";
            // Serialized with default settings, so the argument's property names become the JSON
            // keys the service reads and null properties are written as null.
            string param = JsonConvert.SerializeObject(ksmInfo);
            // The argument is spliced in as raw JSON text, not as a quoted string; for example, an
            // argument serializing to {"A":"1"} gives {"FUNCNAME":"GetKSMInfos","args":{"A":"1"}}.
            string pram = "{\"FUNCNAME\":\"GetKSMInfos\",\"args\":" + param + "}";
            string result = ServiceInterface(pram);
            // There is no try block around the parsing. A reply that is not a JSON object, or that
            // lacks FLAG, MSG or CONTENT, makes this line or the ToString calls below throw out of
            // the method instead of returning -1.
            JObject jObject = JsonConvert.DeserializeObject<JObject>(result);
            string bz = jObject.Root["FLAG"].ToString();
            string message = jObject.Root["MSG"].ToString();
            string nr = jObject.Root["CONTENT"].ToString();
            // FLAG is compared as text, so success needs it to print exactly "0"; a numeric 0 also
            // prints that way. The fallback reply from ServiceInterface carries "-1" and therefore
            // always takes the else branch.
            if (bz == "0")
            {
                // CONTENT is turned back into text by ToString and parsed again. This works
                // whether the service sends it as an embedded JSON string or as a nested object,
                // because a nested object prints as JSON text.
                JObject jContent = JsonConvert.DeserializeObject<JObject>(nr);
                string childList = jContent["SPKSMInfo"].ToString();
                // The cast requires SPKSMInfo to hold a JSON array; an object there fails the
                // cast, and an empty array yields an empty, non-null list.
                var jArray = (JArray)JsonConvert.DeserializeObject(childList);
                ksmInfoList = new List<SingleKSMResultInfo>();
                for (int i = 0; i < jArray.Count; i++)
                {
                    // Each element must carry both KSMSP_ID and MC, because a missing key gives a
                    // null token whose ToString throws; any other keys in the element are dropped.
                    ksmInfoList.Add(new SingleKSMResultInfo() {
                        KSMSP_ID = jArray[i]["KSMSP_ID"].ToString(),
                        MC = jArray[i]["MC"].ToString()
                    });

                }
                // Returns 0 even when the array was empty, so an empty list with 0 means the call
                // succeeded and returned no rows.
                return 0;
            }
            else
            {
                // On failure ksmInfoList stays null, so callers must check the return code before
                // using the list.
                rMsg = message;
                return -1;
            }
        }

        //𐘠𐘡 销售库石码明细查询
        public int GetXSMInfos(SingleKSMInfo ksmInfo, out List<SingleXSMResultInfo> xsmInfoList, out string rMsg)
        {
            xsmInfoList = null;
            rMsg = "";
            string param = JsonConvert.SerializeObject(ksmInfo);
            // Follows the same request and reply flow as GetKSMInfos with the same argument type;
            // only the function name, the array key SPXSMInfo and the six copied fields differ.
            string pram = "{\"FUNCNAME\":\"GetXSMInfos\",\"args\":" + param + "}";
            string result = ServiceInterface(pram);
            JObject jObject = JsonConvert.DeserializeObject<JObject>(result);
            string bz = jObject.Root["FLAG"].ToString();
            string message = jObject.Root["MSG"].ToString();
            string nr = jObject.Root["CONTENT"].ToString();
            if (bz == "0")
            {
                JObject jContent = JsonConvert.DeserializeObject<JObject>(nr);
                string childList = jContent["SPXSMInfo"].ToString();
                var jArray = (JArray)JsonConvert.DeserializeObject(childList);
                xsmInfoList = new List<SingleXSMResultInfo>();
                for (int i = 0; i < jArray.Count; i++)
                {
                    // Fields not listed here, such as KSMSP_ID or NAME (which GetXSMInfoList
                    // fills), are not set on these results.
                    xsmInfoList.Add(new SingleXSMResultInfo()
                    {
                        DEPTID = jArray[i]["DEPTID"].ToString(),
                        XSMSP_ID = jArray[i]["XSMSP_ID"].ToString(),
                        SX1 = jArray[i]["SX1"].ToString(),
                        SX2 = jArray[i]["SX2"].ToString(),
                        LSDJ = jArray[i]["LSDJ"].ToString(),
                        KCSL = jArray[i]["KCSL"].ToString(),
                    });

                }
                return 0;
            }
            else
            {
                rMsg = message;
                return -1;
            }
        }
        //𐘢𐘣 商品属性信息查询
        public int GetSPSXInfos(SingleKSMInfo ksmInfo, out List<SingleSPSXResultInfo> spsxInfoList, out string rMsg)
        {
            spsxInfoList = null;
            rMsg = "";
            string param = JsonConvert.SerializeObject(ksmInfo);
            // Again the GetKSMInfos pattern with the same argument type; the reply array is read
            // from ListSPSX.
            string pram = "{\"FUNCNAME\":\"GetSPSXInfos\",\"args\":" + param + "}";
            string result = ServiceInterface(pram);
            JObject jObject = JsonConvert.DeserializeObject<JObject>(result);
            string bz = jObject.Root["FLAG"].ToString();
            string message = jObject.Root["MSG"].ToString();
            string nr = jObject.Root["CONTENT"].ToString();
            if (bz == "0")
            {
                JObject jContent = JsonConvert.DeserializeObject<JObject>(nr);
                string childList = jContent["ListSPSX"].ToString();
                var jArray = (JArray)JsonConvert.DeserializeObject(childList);
                spsxInfoList = new List<SingleSPSXResultInfo>();
                for (int i = 0; i < jArray.Count; i++)
                {
                    // Only KSMSP_ID, SX1 and SX2 are copied, one result per array entry, in reply
                    // order.
                    spsxInfoList.Add(new SingleSPSXResultInfo()
                    {
                        KSMSP_ID = jArray[i]["KSMSP_ID"].ToString(),
                        SX1 = jArray[i]["SX1"].ToString(),
                        SX2 = jArray[i]["SX2"].ToString(),
                    });

                }
                return 0;
            }
            else
            {
                rMsg = message;
                return -1;
            }
        }

        //𐘤𐘥 SPLSDJ变价传输
        public int ChangeSPLSDJ(List<ChangeSPLSDJInfo> InfoList, out string rMsg)
        {
            rMsg = "";
            string param = JsonConvert.SerializeObject(InfoList);
            // Unlike the single-object calls, the list is wrapped in an extra object: two entries
            // give {"FUNCNAME":"ChangeSPLSDJ","args":{"ListChangeSPLSDJ":[{...},{...}]}}. A null
            // list is serialized as null and an empty list as [].
            string pram = "{\"FUNCNAME\":\"ChangeSPLSDJ\",\"args\":{\"ListChangeSPLSDJ\":" + param + "}}";
            string result = ServiceInterface(pram);
            JObject jObject = JsonConvert.DeserializeObject<JObject>(result);
            string bz = jObject.Root["FLAG"].ToString();
            string message = jObject.Root["MSG"].ToString();
            string nr = jObject.Root["CONTENT"].ToString();
            // Nothing is read from CONTENT here; the outcome is carried only by the return code
            // and rMsg.
            if (bz == "0")
            {
                return 0;
            }
            else
            {
                rMsg = message;
                return -1;
            }
        }
        //𐘦𐘧 SPXSM库石码传输
        public int SaveSPXSM(SaveSPXSMInfo InfoList, out string rMsg)
        {
            rMsg = "";
            string param = JsonConvert.SerializeObject(InfoList);
            // The single argument object becomes args directly, with no wrapping key of the kind
            // ChangeSPLSDJ adds.
            string pram = "{\"FUNCNAME\":\"SaveSPXSM\",\"args\":" + param + "}";
            string result = ServiceInterface(pram);
            JObject jObject = JsonConvert.DeserializeObject<JObject>(result);
            string bz = jObject.Root["FLAG"].ToString();
            string message = jObject.Root["MSG"].ToString();
            string nr = jObject.Root["CONTENT"].ToString();
            if (bz == "0")
            {
                return 0;
            }
            else
            {
                rMsg = message;
                return -1;
            }
        }
        //𐘨𐘩 XSM库石码明细查询
        public int GetXSMInfoList(SingleXSMInfo xsmInfo, out List<SingleXSMResultInfo> xsmInfoList, out string rMsg)
        {
            xsmInfoList = null;
            rMsg = "";
            string param = JsonConvert.SerializeObject(xsmInfo);
            // The remote function name sent is SrchXSMInfos, and the reply array key SPXSMInfo is
            // the same one GetXSMInfos reads.
            string pram = "{\"FUNCNAME\":\"SrchXSMInfos\",\"args\":" + param + "}";
            string result = ServiceInterface(pram);
            JObject jObject = JsonConvert.DeserializeObject<JObject>(result);
            string bz = jObject.Root["FLAG"].ToString();
            string message = jObject.Root["MSG"].ToString();
            string nr = jObject.Root["CONTENT"].ToString();
            if (bz == "0")
            {
                JObject jContent = JsonConvert.DeserializeObject<JObject>(nr);
                string childList = jContent["SPXSMInfo"].ToString();
                var jArray = (JArray)JsonConvert.DeserializeObject(childList);
                xsmInfoList = new List<SingleXSMResultInfo>();
                for (int i = 0; i < jArray.Count; i++)
                {
                    // Nine fields are copied per element, a superset of what GetXSMInfos fills
                    // into the same result type, so every listed key must be present in each
                    // element or ToString throws.
                    xsmInfoList.Add(new SingleXSMResultInfo()
                    {
                        DEPTID = jArray[i]["DEPTID"].ToString(),
                        HSMSP_ID = jArray[i]["HSMSP_ID"].ToString(),
                        KCSL = jArray[i]["KCSL"].ToString(),
                        KSMSP_ID = jArray[i]["KSMSP_ID"].ToString(),
                        LSDJ = jArray[i]["LSDJ"].ToString(),
                        NAME = jArray[i]["NAME"].ToString(),
                        SX1 = jArray[i]["SX1"].ToString(),
                        SX2 = jArray[i]["SX2"].ToString(),
                        XSMSP_ID = jArray[i]["XSMSP_ID"].ToString(),
                    });

                }
                return 0;
            }
            else
            {
                rMsg = message;
                return -1;
            }
        }


        public int GetErpProductInfo(ConProductInfo conProductInfo, out ProductInfo productInfo, out string rMsg)
        {
            rMsg = "";
            productInfo = null;
            return -1;
        }


        public int GetStock(List<StockProductInfo> stockProductInfoList, out List<StockProductResultInfo> stockProductResultInfoList, out string rMsg)
        {
            stockProductResultInfoList = null;
            rMsg = "";
            List<object> itemList = new List<object>();
            // A null list makes this foreach throw before any call is made, while an empty list
            // sends [].
            foreach (StockProductInfo stockProductInfo in stockProductInfoList)
            {
                // Each request item is renamed to the service's field names: productId becomes
                // Saleidrgcd, deptCode becomes bmmdrgcd, shopId becomes shopidrgcd and
                // merchantCode becomes delrygcd.
                itemList.Add(new
                {
                    Saleidrgcd = stockProductInfo.productId,
                    bmmdrgcd = stockProductInfo.deptCode,
                    shopidrgcd = stockProductInfo.shopId,
                    delrygcd = stockProductInfo.merchantCode
                });
            }
            var jsonStr = JsonConvert.SerializeObject(itemList);


            // The item array is wrapped under ListSaleGoodsForWeb; one item gives
            // {"FUNCNAME":"GetStock","args":{"ListSaleGoodsForWeb":[{"Saleidrgcd":...,"bmmdrgcd":...,"shopidrgcd":...,"delrygcd":...}]}}.
            string strPar = "{\"FUNCNAME\":\"GetStock\",\"args\":{\"ListSaleGoodsForWeb\":" + jsonStr + "}}";

            string result = ServiceInterface(strPar);

            JObject jObject = JsonConvert.DeserializeObject<JObject>(result);

            string bz = jObject.Root["FLAG"].ToString();
            string message = jObject.Root["MSG"].ToString();
            string nr = jObject.Root["CONTENT"].ToString();

            if (bz == "0")
            {
                JObject jContent = JsonConvert.DeserializeObject<JObject>(nr);

                string childList = jContent["ListStock"].ToString();
                var jArray = (JArray)JsonConvert.DeserializeObject(childList);
                stockProductResultInfoList = new List<StockProductResultInfo>();
                for (int i = 0; i < jArray.Count; i++)
                {
                    // The reply uses yet another set of names: DeptId, WebCount, SaleGoodsId and
                    // ShopId map back to deptCode, productCount, productId and shopId. Results
                    // follow reply order and are not matched against the request items.
                    stockProductResultInfoList.Add(new StockProductResultInfo
                    {
                        deptCode = jArray[i]["DeptId"].ToString(),
                        productCount = jArray[i]["WebCount"].ToString(),
                        productId = jArray[i]["SaleGoodsId"].ToString(),
                        shopId = jArray[i]["ShopId"].ToString()
                    });
                }
                return 0;
            }
            else
            {
                rMsg = message;
                return -1;
            }

        }


        public int SrchDPOrder(DPOrderInfo OrderInfo, out List<DPOrderResultInfo> resultInfoList, out string rMsg)
        {
            resultInfoList = null;
            rMsg = "";
            string param = JsonConvert.SerializeObject(OrderInfo);
            // The query object is sent whole as args; the reply array is read from OrderInfo and
            // produces one result per element.
            string pram = "{\"FUNCNAME\":\"SrchDPOrder\",\"args\":" + param + "}";
            string result = ServiceInterface(pram);
            JObject jObject = JsonConvert.DeserializeObject<JObject>(result);

            string bz = jObject.Root["FLAG"].ToString();
            string message = jObject.Root["MSG"].ToString();
            string nr = jObject.Root["CONTENT"].ToString();

            if (bz == "0")
            {
                JObject jContent = JsonConvert.DeserializeObject<JObject>(nr);

                string childList = jContent["OrderInfo"].ToString();
                var jArray = (JArray)JsonConvert.DeserializeObject(childList);
                resultInfoList = new List<DPOrderResultInfo>();
                for (int i = 0; i < jArray.Count; i++)
                {
                    resultInfoList.Add(new DPOrderResultInfo
                    {
                        JLBH = jArray[i]["KSMSP_ID"].ToString(),
                        SKTNO = jArray[i]["SKTNO"].ToString(),
                        DJRMC = jArray[i]["DJRMC"].ToString(),
                        FKQK = jArray[i]["FKQK"].ToString(),
                        DJSJ = jArray[i]["DJSJ"].ToString(),
                    });
                }
                return 0;
            }
            else
            {
                rMsg = message;
                return -1;
            }

        }

        public int SrchDPOrder_XSM(SrchDPOrder_XSMInfo XSMInfo, out List<SrchDPOrder_XSMResultInfo> resultInfoList, out string rMsg)
        {
            resultInfoList = null;
            rMsg = "";
            string param = JsonConvert.SerializeObject(XSMInfo);
            // Sends the same SrchDPOrder function name as SrchDPOrder, but with a different
            // argument type, and reads the reply with the identical OrderInfo key and field
            // mapping.
            string pram = "{\"FUNCNAME\":\"SrchDPOrder\",\"args\":" + param + "}";
            string result = ServiceInterface(pram);
            JObject jObject = JsonConvert.DeserializeObject<JObject>(result);

            string bz = jObject.Root["FLAG"].ToString();
            string message = jObject.Root["MSG"].ToString();
            string nr = jObject.Root["CONTENT"].ToString();

            if (bz == "0")
            {
                JObject jContent = JsonConvert.DeserializeObject<JObject>(nr);

                string childList = jContent["OrderInfo"].ToString();
                var jArray = (JArray)JsonConvert.DeserializeObject(childList);
                resultInfoList = new List<SrchDPOrder_XSMResultInfo>();
                for (int i = 0; i < jArray.Count; i++)
                {
                    resultInfoList.Add(new SrchDPOrder_XSMResultInfo
                    {
                        JLBH = jArray[i]["KSMSP_ID"].ToString(),
                        SKTNO = jArray[i]["SKTNO"].ToString(),
                        DJRMC = jArray[i]["DJRMC"].ToString(),
                        FKQK = jArray[i]["FKQK"].ToString(),
                        DJSJ = jArray[i]["DJSJ"].ToString(),
                    });
                }
                return 0;
            }
            else
            {
                rMsg = message;
                return -1;
            }

        }


        public int ErpOrderSubmit(ErpOrderSubmintInfo erpOrderSubmintInfo, bool isUpdate, out ErpOrderItemSubmitResultInfo erpOrderItemSubmitResultInfo, out string rMsg)
        {
            rMsg = "";
            erpOrderItemSubmitResultInfo = null;

            List<object> itemList = new List<object>();
            // A null erpOrderItemSubmitInfoList makes this foreach throw before any request is
            // sent.
            foreach (ErpOrderItemSubmitInfo erpOrderItemSubmitInfo in erpOrderSubmintInfo.erpOrderItemSubmitInfoList)
            {
                // The price and both discounts are multiplied by 100 and formatted with F0, which
                // rounds to a whole number without decimals: an amount of 12.5 becomes "1250" and
                // a discount of 0.95 becomes "95". The quantity is also formatted with F0, so 3
                // becomes "3".
                itemList.Add(new
                {
                    Saleidrgcd = erpOrderItemSubmitInfo.productId,
                    barcode = erpOrderItemSubmitInfo.productCode,
                    productName = erpOrderItemSubmitInfo.productName,
                    productPrice = (erpOrderItemSubmitInfo.productAmount * 100).ToString("F0"),
                    productAmount = erpOrderItemSubmitInfo.productNum.ToString("F0"),
                    productRootId = erpOrderItemSubmitInfo.productRootId,
                    deptCode = erpOrderItemSubmitInfo.deptCode,
                    frontDiscount = (erpOrderItemSubmitInfo.frontDiscount * 100).ToString("F0"),
                    backDiscount = (erpOrderItemSubmitInfo.backDiscount * 100).ToString("F0"),
                    lineID = erpOrderItemSubmitInfo.productInx
                });
            }

            // In this header lfcxzh is fixed at "0", whereas ErpRefundOrderSubmit puts the
            // original ERP order number there and sets djfs to "2". isedit is "1" when isUpdate is
            // true and "0" otherwise.
            var data = new
            {
                vipCardNo = erpOrderSubmintInfo.vipCardNo,
                bmmdrgcd = erpOrderSubmintInfo.deptCode,
                lfcxzh = "0",
                shopidrgcd = erpOrderSubmintInfo.shopId,
                Salerdrgcd = erpOrderSubmintInfo.saler,
                djfs = "1",//销售
                infrlyrgcd = erpOrderSubmintInfo.orderTarget,
                Delerrgcd = erpOrderSubmintInfo.merchantCode,
                viptype = erpOrderSubmintInfo.vipType,
                vipid = erpOrderSubmintInfo.vipId,
                jlbh = erpOrderSubmintInfo.jlbh,
                isedit = isUpdate ? "1" : "0",
                EGOODSCHkList = itemList
            };

            string jsonStr = JsonConvert.SerializeObject(data);
            // New orders and refunds both go through SaveOrder; the djfs value inside args tells
            // them apart.
            string strPar = "{\"FUNCNAME\":\"SaveOrder\",\"args\":" + jsonStr + "}";
            string result = ServiceInterface(strPar);

            JObject jObject = JsonConvert.DeserializeObject<JObject>(result);

            string bz = jObject.Root["FLAG"].ToString();
            string message = jObject.Root["MSG"].ToString();
            string nr = jObject.Root["CONTENT"].ToString();

            if (bz == "0")
            {
                JObject jContent = JsonConvert.DeserializeObject<JObject>(nr);
                // On success CONTENT must contain ERPDDH, whose text is returned as erpjlbh; if
                // the key is absent, ToString throws.
                string erpjlbh = jContent["ERPDDH"].ToString();
                erpOrderItemSubmitResultInfo = new ErpOrderItemSubmitResultInfo { erpjlbh = erpjlbh };
                return 0;
            }
            else
            {
                rMsg = message;
                return -1;
            }

        }
        //订单取消
        public int ErpOrderCancel(List<string> jlbhList, out string rMsg)
        {
            rMsg = "";
            List<object> itemList = new List<object>();
            // Each order number becomes its own object, so ["A1","B2"] gives
            // [{"jlbh":"A1"},{"jlbh":"B2"}], which is sent under args.DDH; a null list throws
            // here.
            foreach (string jlbh in jlbhList)
            {
                itemList.Add(new
                {
                    jlbh = jlbh
                });
            }
            var jsonStr = JsonConvert.SerializeObject(itemList);
            string strPar = "{\"FUNCNAME\":\"CancelOrder\",\"args\":{\"DDH\":" + jsonStr + "}}";
            string result = ServiceInterface(strPar);

            JObject jObject = JsonConvert.DeserializeObject<JObject>(result);

            string bz = jObject.Root["FLAG"].ToString();
            string message = jObject.Root["MSG"].ToString();
            string nr = jObject.Root["CONTENT"].ToString();

            if (bz == "0")
            {
                return 0;
            }
            else
            {
                rMsg = message;
                return -1;
            }

        }

        /// <summary>
        /// 库石码订单支付
        /// </summary>
        /// <param name="erpPaymentInfo"></param> 支付信息
        /// <param name="rMsg"></param> 返回信息
        /// <returns></returns> 成功 0 失败 -1
        public int ErpOrderPayment(ErpPaymentInfo erpPaymentInfo, out string rMsg)
        {
            rMsg = "";

            // NullValueHandling.Ignore drops null properties, so unset payment fields are left out
            // of args instead of being sent as null; ErpRefundOrderPayment serializes the same
            // type without this setting.
            string jsonStr = JsonConvert.SerializeObject(erpPaymentInfo, new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore
            });

            string strPar = "{\"FUNCNAME\":\"SavePay\",\"args\":" + jsonStr + "}";
            string result = ServiceInterface(strPar);
            JObject jObject = JsonConvert.DeserializeObject<JObject>(result);
            string bz = jObject.Root["FLAG"].ToString();
            string message = jObject.Root["MSG"].ToString();
            string nr = jObject.Root["CONTENT"].ToString();

            if (bz == "0")
            {
                return 0;
            }
            else
            {
                rMsg = message;
                return -1;
            }
        }

        /// <summary>
        /// 发货订单提交
        /// </summary>
        /// <param name="erpFhInfo">商品发货信息</param>
        /// <param name="rMsg">返回信息</param>
        /// <returns></returns>成功 0 失败 -1
        public int ErpOrderFh(ErpFhInfo erpFhInfo, out string rMsg)
        {
            rMsg = "";

            string jsonStr = JsonConvert.SerializeObject(erpFhInfo);

            // ErpOrderFh and ErpRefundOrderSh send the same SaveSend request, built the same way
            // from ErpFhInfo.
            string strPar = "{\"FUNCNAME\":\"SaveSend\",\"args\":" + jsonStr + "}";
            string result = ServiceInterface(strPar);

            JObject jObject = JsonConvert.DeserializeObject<JObject>(result);
            string bz = jObject.Root["FLAG"].ToString();
            string message = jObject.Root["MSG"].ToString();
            string nr = jObject.Root["CONTENT"].ToString();
            if (bz == "0")
            {
                return 0;
            }
            else
            {
                rMsg = message;
                return -1;
            }
        }

        public int ErpRefundOrderSubmit(ErpOrderSubmintInfo erpOrderSubmintInfo, out ErpOrderItemSubmitResultInfo erpOrderItemSubmitResultInfo, out string rMsg)
        {
            rMsg = "";
            erpOrderItemSubmitResultInfo = null;

            List<object> itemList = new List<object>();
            // Line items are mapped exactly as in ErpOrderSubmit, with the same multiply-by-100
            // and F0 formatting.
            foreach (ErpOrderItemSubmitInfo erpOrderItemSubmitInfo in erpOrderSubmintInfo.erpOrderItemSubmitInfoList)
            {
                itemList.Add(new
                {
                    Saleidrgcd = erpOrderItemSubmitInfo.productId,
                    barcode = erpOrderItemSubmitInfo.productCode,
                    productName = erpOrderItemSubmitInfo.productName,
                    productPrice = (erpOrderItemSubmitInfo.productAmount * 100).ToString("F0"),
                    productAmount = erpOrderItemSubmitInfo.productNum.ToString("F0"),
                    productRootId = erpOrderItemSubmitInfo.productRootId,
                    deptCode = erpOrderItemSubmitInfo.deptCode,
                    frontDiscount = (erpOrderItemSubmitInfo.frontDiscount * 100).ToString("F0"),
                    backDiscount = (erpOrderItemSubmitInfo.backDiscount * 100).ToString("F0"),
                    lineID = erpOrderItemSubmitInfo.productInx
                });
            }
            // In the refund header lfcxzh carries oldErpJLBH, djfs is "2", and isedit is always
            // "0", so refunds here have no update path.
            var data = new
            {
                vipCardNo = erpOrderSubmintInfo.vipCardNo,
                bmmdrgcd = erpOrderSubmintInfo.deptCode,
                lfcxzh = erpOrderSubmintInfo.oldErpJLBH,
                shopidrgcd = erpOrderSubmintInfo.shopId,
                Salerdrgcd = erpOrderSubmintInfo.saler,
                djfs = "2",//退货
                infrlyrgcd = erpOrderSubmintInfo.orderTarget,
                Delerrgcd = erpOrderSubmintInfo.merchantCode,
                viptype = erpOrderSubmintInfo.vipType,
                vipid = erpOrderSubmintInfo.vipId,
                jlbh = erpOrderSubmintInfo.jlbh,
                isedit = "0",//添加
                EGOODSCHkList = itemList
            };

            string jsonStr = JsonConvert.SerializeObject(data);
            // Success is parsed as in ErpOrderSubmit, with the new ERP order number taken from
            // CONTENT.ERPDDH.
            string strPar = "{\"FUNCNAME\":\"SaveOrder\",\"args\":" + jsonStr + "}";
            string result = ServiceInterface(strPar);

            JObject jObject = JsonConvert.DeserializeObject<JObject>(result);

            string bz = jObject.Root["FLAG"].ToString();
            string message = jObject.Root["MSG"].ToString();
            string nr = jObject.Root["CONTENT"].ToString();

            if (bz == "0")
            {
                JObject jContent = JsonConvert.DeserializeObject<JObject>(nr);
                string erpjlbh = jContent["ERPDDH"].ToString();
                erpOrderItemSubmitResultInfo = new ErpOrderItemSubmitResultInfo { erpjlbh = erpjlbh };
                return 0;
            }
            else
            {
                rMsg = message;
                return -1;
            }

        }


        //erp退货订单取消
        public int ErpRefundOrderCancel(List<string> jlbhList, out string rMsg)
        {
            rMsg = "";
            List<object> itemList = new List<object>();
            foreach (string jlbh in jlbhList)
            {
                itemList.Add(new
                {
                    jlbh = jlbh
                });
            }
            var jsonStr = JsonConvert.SerializeObject(itemList);
            // Built exactly as in ErpOrderCancel, with the same CancelOrder function and DDH key,
            // so the service receives the same request from both methods.
            string strPar = "{\"FUNCNAME\":\"CancelOrder\",\"args\":{\"DDH\":" + jsonStr + "}}";
            string result = ServiceInterface(strPar);

            JObject jObject = JsonConvert.DeserializeObject<JObject>(result);

            string bz = jObject.Root["FLAG"].ToString();
            string message = jObject.Root["MSG"].ToString();
            string nr = jObject.Root["CONTENT"].ToString();

            if (bz == "0")
            {
                return 0;
            }
            else
            {
                rMsg = message;
                return -1;
            }
        }

        /// <summary>
        /// 库石码订单支付
        /// </summary>
        /// <param name="erpPaymentInfo"></param> 支付信息
        /// <param name="rMsg"></param> 返回信息
        /// <returns></returns> 成功 0 失败 -1
        public int ErpRefundOrderPayment(ErpPaymentInfo erpPaymentInfo, out string rMsg)
        {
            rMsg = "";

            // Default settings are used here, so null properties of ErpPaymentInfo are written as
            // null, unlike ErpOrderPayment, which leaves them out.
            string jsonStr = JsonConvert.SerializeObject(erpPaymentInfo);
            string strPar = "{\"FUNCNAME\":\"SavePay\",\"args\":" + jsonStr + "}";
            string result = ServiceInterface(strPar);

            JObject jObject = JsonConvert.DeserializeObject<JObject>(result);
            string bz = jObject.Root["FLAG"].ToString();
            string message = jObject.Root["MSG"].ToString();
            string nr = jObject.Root["CONTENT"].ToString();

            if (bz == "0")
            {
                return 0;
            }
            else
            {
                rMsg = message;
                return -1;
            }

        }

        /// <summary>
        /// 退货订单确认收货
        /// </summary>
        /// <param name="erpFhInfo">商品发货信息</param>
        /// <param name="rMsg">返回信息</param>
        /// <returns></returns>成功 0 失败 -1
        public int ErpRefundOrderSh(ErpFhInfo erpFhInfo, out string rMsg)
        {
            rMsg = "";

            string jsonStr = JsonConvert.SerializeObject(erpFhInfo);

            // The same SaveSend request that ErpOrderFh builds from the same argument type.
            string strPar = "{\"FUNCNAME\":\"SaveSend\",\"args\":" + jsonStr + "}";
            string result = ServiceInterface(strPar);

            JObject jObject = JsonConvert.DeserializeObject<JObject>(result);
            string bz = jObject.Root["FLAG"].ToString();
            string message = jObject.Root["MSG"].ToString();
            string nr = jObject.Root["CONTENT"].ToString();
            if (bz == "0")
            {
                return 0;
            }
            else
            {
                rMsg = message;
                return -1;
            }
        }

        /// <summary>
        /// 获取商品单品折扣
        /// </summary>
        /// <param name="productDisInfo">商品编号、商家编码、部门编码</param>
        /// <param name="productDisResultInfo">商品折扣信息</param>
        /// <param name="rMsg">返回信息</param>
        /// <returns>成功0 失败 -1</returns>
        public int GetErpProductDis(ProductDisInfo productDisInfo, out ProductDisResultInfo productDisResultInfo, out string rMsg)
        {
            productDisResultInfo = null;
            rMsg = "";
            // Only these four fields are sent, copied under the same names from the query object.
            var data = new
            {
                merchantCode = productDisInfo.merchantCode,
                shopId = productDisInfo.shopId,
                deptCode = productDisInfo.deptCode,
                productId = productDisInfo.productId
            };
            string jsonStr = JsonConvert.SerializeObject(data);

            // SrchGTSPZK returns its rows under the GTSPZKInfo key of CONTENT.
            string strPar = "{\"FUNCNAME\":\"SrchGTSPZK\",\"args\":" + jsonStr + "}";
            string result = ServiceInterface(strPar);
            JObject jObject = JsonConvert.DeserializeObject<JObject>(result);

            string bz = jObject.Root["FLAG"].ToString();
            string message = jObject.Root["MSG"].ToString();
            string nr = jObject.Root["CONTENT"].ToString();

            if (bz == "0")
            {
                JObject jContent = JsonConvert.DeserializeObject<JObject>(nr);

                string childList = jContent["GTSPZKInfo"].ToString();
                var jArray = (JArray)JsonConvert.DeserializeObject(childList);

                // The loop ends with break, so only the first row is used and later rows are
                // ignored. When the array is empty, productDisResultInfo stays null while the
                // method still returns 0, so callers need a null check even on success.
                for (int i = 0; i < jArray.Count; i++)
                {
                    productDisResultInfo = new ProductDisResultInfo();
                    productDisResultInfo.beginTime = jArray[i]["CXRQ1"].ToString();
                    productDisResultInfo.endTime = jArray[i]["CXRQ2"].ToString();
                    productDisResultInfo.BJ_CJ = jArray[i]["BJ_CJ"].ToString();
                    productDisResultInfo.deptCode = jArray[i]["DEPTID"].ToString();
                    productDisResultInfo.discountAmount = jArray[i]["ZKJE"].ToString();
                    productDisResultInfo.JLBH = jArray[i]["JLBH"].ToString();
                    productDisResultInfo.productId = jArray[i]["SP_ID"].ToString();
                    productDisResultInfo.rateDiscount = jArray[i]["ZKL"].ToString();
                    productDisResultInfo.REFNO = jArray[i]["REFNO"].ToString();
                    productDisResultInfo.productPrice = jArray[i]["LSDJ"].ToString();

                    productDisResultInfo.CANZKSL = jArray[i]["CANZKSL"].ToString();
                    productDisResultInfo.XLZKLX = jArray[i]["XLZKLX"].ToString();
                    // The row's INX key is stored as FDINX and ZKL as rateDiscount; shopId is not
                    // read from the reply but copied from the request.
                    productDisResultInfo.FDINX = jArray[i]["INX"].ToString();
                    productDisResultInfo.shopId = productDisInfo.shopId;
                    break;
                }
                return 0;
            }
            else
            {
                rMsg = message;
                return -1;
            }
        }

        /// <summary>
        /// 取得商品二级折扣
        /// </summary>
        /// <param name="productDisInfo">商品编号、商家编码、部门编码</param>
        /// <param name="productDis2ResultInfo">商品二级折扣信息</param>
        /// <param name="rMsg">返回信息</param>
        /// <returns>成功0 失败 -1</returns>
        public int GetErpProductDis2(ProductDisInfo productDisInfo, out ProductDis2ResultInfo productDis2ResultInfo, out string rMsg)
        {
            productDis2ResultInfo = null;
            rMsg = "";
            var data = new
            {
                merchantCode = productDisInfo.merchantCode,
                shopId = productDisInfo.shopId,
                deptCode = productDisInfo.deptCode,
                productId = productDisInfo.productId
            };
            string jsonStr = JsonConvert.SerializeObject(data);

            string strPar = "{\"FUNCNAME\":\"SrchGTSPLF\",\"args\":" + jsonStr + "}";
            string result = ServiceInterface(strPar);
            JObject jObject = JsonConvert.DeserializeObject<JObject>(result);

            string bz = jObject.Root["FLAG"].ToString();
            string message = jObject.Root["MSG"].ToString();
            string nr = jObject.Root["CONTENT"].ToString();

            if (bz == "0")
            {
                JObject jContent = JsonConvert.DeserializeObject<JObject>(nr);

                string childList = jContent["GTSPLFInfo"].ToString();
                var jArray = (JArray)JsonConvert.DeserializeObject(childList);
                // Created before the loop so the LFGZInfo rules below always have an object to
                // attach to; with an empty GTSPLFInfo array the result is non-null but its row
                // fields are unset.
                productDis2ResultInfo = new ProductDis2ResultInfo();
                for (int i = 0; i < jArray.Count; i++)
                {

                    // As in GetErpProductDis, the break keeps only the first row, which replaces
                    // the placeholder created above.
                    productDis2ResultInfo = new ProductDis2ResultInfo();
                    productDis2ResultInfo.beginTime = jArray[i]["CXRQ1"].ToString();
                    productDis2ResultInfo.endTime = jArray[i]["CXRQ2"].ToString();
                    productDis2ResultInfo.BJ_CJ = jArray[i]["BJ_CJ"].ToString();
                    productDis2ResultInfo.deptCode = jArray[i]["DEPTID"].ToString();
                    productDis2ResultInfo.JLBH = jArray[i]["JLBH"].ToString();
                    productDis2ResultInfo.productId = jArray[i]["SP_ID"].ToString();
                    productDis2ResultInfo.REFNO = jArray[i]["REFNO"].ToString();
                    productDis2ResultInfo.promRulesId = jArray[i]["LFGZID"].ToString();
                    productDis2ResultInfo.shopId = productDisInfo.shopId;
                    break;
                }

                // Unlike the header rows, every LFGZInfo entry is copied, in reply order, with SL,
                // ID and ZKL becoming productNum, promRulesId and rateDiscount. These entries are
                // not filtered against the promRulesId read from LFGZID above.
                childList = jContent["LFGZInfo"].ToString();
                jArray = (JArray)JsonConvert.DeserializeObject(childList);
                productDis2ResultInfo.promRulesInfoList = new List<PromRulesInfo>();
                for (int j = 0; j < jArray.Count; j++)
                {
                    productDis2ResultInfo.promRulesInfoList.Add(new PromRulesInfo
                    {
                        productNum = jArray[j]["SL"].ToString(),
                        promRulesId = jArray[j]["ID"].ToString(),
                        rateDiscount = jArray[j]["ZKL"].ToString()
                    });
                }

                return 0;
            }
            else
            {
                rMsg = message;
                return -1;
            }
        }

        /// <summary>
        /// 取得商品促销(包含折扣与二级折扣)
        /// </summary>
        /// <param name="productDisAndDisInfo">商品编号、商家编码、部门编码、会员类型</param>
        /// <param name="productDisAndDisResultInfo">商品促销信息</param>
        /// <param name="rMsg">返回信息</param>
        /// <returns>成功0 失败 -1</returns>
        public int GetErpProductDisAndDis(ProductDisAndDisInfo productDisAndDisInfo, out ProductDisAndDisResultInfo productDisAndDisResultInfo, out string rMsg)
        {
            productDisAndDisResultInfo = null;
            rMsg = "";
            // Sends the same fields as the two discount queries plus VipType, under that
            // capitalised name.
            var data = new
            {
                merchantCode = productDisAndDisInfo.merchantCode,
                shopId = productDisAndDisInfo.shopId,
                deptCode = productDisAndDisInfo.deptCode,
                productId = productDisAndDisInfo.productId,
                VipType = productDisAndDisInfo.VipType
            };
            string jsonStr = JsonConvert.SerializeObject(data);

            // SrchGTSPZSZ returns its rows under the GTSPZSZInfo key of CONTENT.
            string strPar = "{\"FUNCNAME\":\"SrchGTSPZSZ\",\"args\":" + jsonStr + "}";
            string result = ServiceInterface(strPar);
            JObject jObject = JsonConvert.DeserializeObject<JObject>(result);

            string bz = jObject.Root["FLAG"].ToString();
            string message = jObject.Root["MSG"].ToString();
            string nr = jObject.Root["CONTENT"].ToString();

            if (bz == "0")
            {
                JObject jContent = JsonConvert.DeserializeObject<JObject>(nr);
                string childList = jContent["GTSPZSZInfo"].ToString();

                var jArray = (JArray)JsonConvert.DeserializeObject(childList);

                // Only the first row is used, as in GetErpProductDis, and an empty array leaves
                // the result null while 0 is still returned; productId and shopId come from the
                // request, not from the reply.
                for (int i = 0; i < jArray.Count; i++)
                {
                    productDisAndDisResultInfo = new ProductDisAndDisResultInfo();
                    // Here CXRQ1 and CXRQ2 fill beginDate and endDate, while KSSJ and JSSJ fill
                    // beginTime and endTime; the other two discount queries put CXRQ1 and CXRQ2
                    // into beginTime and endTime instead.
                    productDisAndDisResultInfo.beginDate = jArray[i]["CXRQ1"].ToString();
                    productDisAndDisResultInfo.endDate = jArray[i]["CXRQ2"].ToString();
                    productDisAndDisResultInfo.BJ_CJ = jArray[i]["BJ_CJ"].ToString();
                    productDisAndDisResultInfo.JLBH = jArray[i]["JLBH"].ToString();
                    productDisAndDisResultInfo.beginTime = jArray[i]["KSSJ"].ToString();
                    productDisAndDisResultInfo.endTime = jArray[i]["JSSJ"].ToString();
                    productDisAndDisResultInfo.productId = productDisAndDisInfo.productId;
                    productDisAndDisResultInfo.rateDiscountBegin = jArray[i]["ZKQD"].ToString();
                    productDisAndDisResultInfo.shopId = productDisAndDisInfo.shopId;
                    break;
                }
                return 0;
            }
            else
            {
                rMsg = message;
                return -1;
            }
        }

    }
}
