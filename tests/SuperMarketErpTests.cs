using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Erplib.CsErpWebService;
using Xunit;

namespace Erplib.Tests
{
    public class SuperMarketErpTests
    {
        /// <summary>
        /// Builds a one-line sale of product 101 at unit price 2. The line amount, the ticket total
        /// and the single payment all equal 2 × count, so count 3 gives 6. The id serves as both
        /// the ticket number and the line's TICKINX.
        /// </summary>
        private static ErpPaymentInfo Ticket(string id, double count)
        {
            return new ErpPaymentInfo
            {
                B2C_JLBH = id, SKTNO = "P01", JZRQ = "2026-12-13", XFJLID = "0", SYY = "7", XSJE = 2m * (decimal)count,
                VIPID = "502", HYK_NO = "8000002", VIPTYPE = "2",
                Xsjlclist = new List<XsjlcInfo> { new XsjlcInfo { TICKINX = id, INX = "1", SP_ID = "101", FDBH = "1",
                    SPCODE = "6920000000101", LSDJ = 2m, XSSL = (decimal)count, XSJE = 2m * (decimal)count } },
                XSJLC_ZKlist = new List<xsjlc_zkInfo>(),
                Xsjlmlist = new List<XsjlmInfo> { new XsjlmInfo { SKFS = "1", SKJE = 2m * (decimal)count } }
            };
        }

        /// <summary>
        /// Reuses Ticket with the same positive amounts and adds OLDSKTNO and OLDSKTJLBH, which
        /// point at the original till and ticket being returned.
        /// </summary>
        private static ErpPaymentInfo Refund(string id, string oldId, double count)
        {
            var refund = Ticket(id, count);
            refund.OLDSKTNO = "P01";
            refund.OLDSKTJLBH = oldId;
            return refund;
        }

        /// <summary>
        /// Asks whether count units of productId are covered at shop 1. The per-line result list is
        /// thrown away, and only the return code and message are kept.
        /// </summary>
        private static int CheckStock(SuperMarketErp erp, string productId, string count, out string rMsg)
        {
            List<StockProductResultInfo> result;
            return erp.GetStock(new List<StockProductInfo> { new StockProductInfo { productId = productId, shopId = "1", saleNum = count } }, out result, out rMsg);
        }

        [Fact]
        public void GetErpProductInfoAnswersAPackagedProductWithItsSubItems()
        {
            string url;
            using (StandIns.SuperMarket(out url))
            {
                ProductInfo product;
                string rMsg;
                Assert.Equal(0, new SuperMarketErp(url).GetErpProductInfo(new ConProductInfo { barCode = "6920000000103", shopId = "1" }, out product, out rMsg));
                Assert.Equal("早餐组合装", product.Name);
                Assert.True(product.Packaged);
                // Each sub-item is rendered as name, count and price to two decimals, so the order
                // of subProductInfoList matters.
                Assert.Equal(new[] { "矿泉水 550ml x2 at 2.00", "方便面 x1 at 4.50" },
                    product.subProductInfoList.Select(p => p.Name + " x" + p.SaleCount + " at " + p.Price.ToString("F2")));
            }
        }

        [Fact]
        public void GoodsComeBackInCurrencyUnitsAndUnknownBarcodesAreRefused()
        {
            string url;
            using (StandIns.SuperMarket(out url))
            {
                var erp = new SuperMarketErp(url);
                ProductInfo product;
                string rMsg;
                Assert.Equal(0, erp.GetErpProductInfo(new ConProductInfo { barCode = "6920000000101", shopId = "1" }, out product, out rMsg));
                // The proxy test reads product 102's raw Goods.Price as 450, while the wrapper
                // reports that product at 4.50 in the packaged test. So these prices are in
                // currency units rather than the raw integer, and a plain item has no sub-item
                // list.
                Assert.Equal(new[] { 2.00m, 1.80m, 1.50m }, new[] { product.Price, product.VipPrice, product.MinPrice });
                Assert.Equal(101, product.Id);
                Assert.Null(product.subProductInfoList);
                // An unknown barcode gives -1, a null product and a message that names the
                // barcode.
                Assert.Equal(-1, erp.GetErpProductInfo(new ConProductInfo { barCode = "6920000009999", shopId = "1" }, out product, out rMsg));
                Assert.Null(product);
                Assert.Equal("商品不存在:6920000009999", rMsg);
            }
        }

        [Fact]
        public void GetStockChecksEachLineAndStopsAtTheFirstThatIsNotCovered()
        {
            string url;
            using (StandIns.SuperMarket(out url))
            {
                var erp = new SuperMarketErp(url);
                List<StockProductResultInfo> result;
                string rMsg;
                // Five units of 102 pass but six fail with a message naming 方便面, which is product
                // 102's name in the proxy test. The failing first line alone is enough to make the
                // whole request -1.
                Assert.Equal(0, CheckStock(erp, "102", "5", out rMsg));
                Assert.Equal(-1, erp.GetStock(new List<StockProductInfo> {
                    new StockProductInfo { productId = "102", shopId = "1", saleNum = "6" },
                    new StockProductInfo { productId = "101", shopId = "1", saleNum = "1" } }, out result, out rMsg));
                Assert.Contains("方便面", rMsg);
                // A product id that is not a number is also refused.
                Assert.Equal(-1, CheckStock(erp, "x", "1", out rMsg));
            }
        }

        [Fact]
        public void GetErpProductDisAnswersTheBackOfficeBill()
        {
            string url;
            using (StandIns.SuperMarket(out url))
            {
                var erp = new SuperMarketErp(url);
                ProductDisResultInfo dis;
                string rMsg;
                Assert.Equal(0, erp.GetErpProductDis(new ProductDisInfo { productId = "101", shopId = "1", deptCode = "09" }, out dis, out rMsg));
                // Every field comes back as a string, and deptCode is echoed from the request's
                // "09".
                Assert.Equal(new[] { "9001", "0.20", "0.9000", "7", "1", "1", "09" },
                    new[] { dis.JLBH, dis.discountAmount, dis.rateDiscount, dis.CANZKSL, dis.XLZKLX, dis.FDINX, dis.deptCode });
                // Product 102 with no deptCode has no bill, so the call gives -1 and dis stays
                // null.
                Assert.Equal(-1, erp.GetErpProductDis(new ProductDisInfo { productId = "102", shopId = "1" }, out dis, out rMsg));
                Assert.Null(dis);
            }
        }

        [Fact]
        public void GetErpProductDis2AnswersARulePerVolumeBill()
        {
            string url;
            using (StandIns.SuperMarket(out url))
            {
                ProductDis2ResultInfo dis;
                string rMsg;
                Assert.Equal(0, new SuperMarketErp(url).GetErpProductDis2(new ProductDisInfo { productId = "102", shopId = "1", productPrice = 4.50m }, out dis, out rMsg));
                Assert.Equal("9101", dis.JLBH);
                // Each rule is rendered as id/productNum/maxCount/rate/discountPrice/FDINX. Each
                // discountPrice equals 4.50 × rate, for example 4.50 × 0.9 = 4.05 and 4.50 × 0.8 =
                // 3.60.
                Assert.Equal(new[] { "0/2/5/0.9000/4.0500/1", "1/6/10/0.8000/3.6000/2" }, dis.promRulesInfoList.Select(r =>
                    r.promRulesId + "/" + r.productNum + "/" + r.maxCount + "/" + r.rateDiscount + "/" + r.discountPrice + "/" + r.FDINX));
            }
        }

        [Fact]
        public void ErpOrderPaymentSavesTheTicketOnceAndTakesTheStock()
        {
            string url;
            using (StandIns.SuperMarket(out url))
            {
                var erp = new SuperMarketErp(url);
                string rMsg;
                Assert.Equal(0, erp.ErpOrderPayment(Ticket("3001", 3), out rMsg));
                // Selling 3 of product 101 leaves 47 coverable but not 48, so 101 starts at 50, as
                // the refund tests also show.
                Assert.Equal(0, CheckStock(erp, "101", "47", out rMsg));
                Assert.Equal(-1, CheckStock(erp, "101", "48", out rMsg));
                // Reusing ticket id 3001 is refused even with a different count, and the message
                // names the id.
                Assert.Equal(-1, erp.ErpOrderPayment(Ticket("3001", 1), out rMsg));
                Assert.Contains("3001", rMsg);
            }
        }

        [Fact]
        public void ErpRefundOrderPaymentMovesTheStockBack()
        {
            string url;
            using (StandIns.SuperMarket(out url))
            {
                var erp = new SuperMarketErp(url);
                string rMsg;
                erp.ErpOrderPayment(Ticket("3002", 4), out rMsg);
                Assert.Equal(0, erp.ErpRefundOrderPayment(Refund("3003", "3002", 4), out rMsg));
                // Selling 4 and then refunding those same 4 makes all 50 units coverable again.
                Assert.Equal(0, CheckStock(erp, "101", "50", out rMsg));
            }
        }

        [Fact]
        public void RefundOfAnUnknownTicketIsRefused()
        {
            string url;
            using (StandIns.SuperMarket(out url))
            {
                var erp = new SuperMarketErp(url);
                string rMsg;
                // A refund pointing at ticket 2999, which was never sold, is refused with that id
                // in the message. The next two checks show that stock stays at exactly 50.
                Assert.Equal(-1, erp.ErpRefundOrderPayment(Refund("3004", "2999", 1), out rMsg));
                Assert.Contains("2999", rMsg);
                Assert.Equal(0, CheckStock(erp, "101", "50", out rMsg));
                Assert.Equal(-1, CheckStock(erp, "101", "51", out rMsg));
            }
        }

        [Fact]
        public void ByDesignAnswers()
        {
            string url;
            using (StandIns.SuperMarket(out url))
            {
                var erp = new SuperMarketErp(url);
                string rMsg;
                List<SingleXSMResultInfo> codes;
                // A known barcode succeeds with an empty code list, while an unknown one is
                // refused.
                Assert.Equal(0, erp.GetXSMInfoList(new SingleXSMInfo { BARCODE = "6920000000101", ShopId = "1" }, out codes, out rMsg));
                Assert.Empty(codes);
                Assert.Equal(-1, erp.GetXSMInfoList(new SingleXSMInfo { BARCODE = "6920000009999", ShopId = "1" }, out codes, out rMsg));

                List<SingleKSMResultInfo> ksm; List<SingleSPSXResultInfo> spsx; List<DPOrderResultInfo> orders; List<SrchDPOrder_XSMResultInfo> xsmOrders;
                // The array is evaluated left to right, and each call overwrites rMsg. So the 未实现
                // check below sees only the message from the last call, SrchDPOrder_XSM.
                Assert.Equal(new[] { -1, -1, -1, -1, -1, -1, -1 }, new[] {
                    erp.GetKSMInfos(null, out ksm, out rMsg), erp.GetXSMInfos(null, out codes, out rMsg), erp.GetSPSXInfos(null, out spsx, out rMsg),
                    erp.ChangeSPLSDJ(null, out rMsg), erp.SaveSPXSM(null, out rMsg), erp.SrchDPOrder(null, out orders, out rMsg),
                    erp.SrchDPOrder_XSM(null, out xsmOrders, out rMsg) });
                Assert.Equal("未实现", rMsg);
                ErpOrderItemSubmitResultInfo submitted;
                // The order submit, cancel and ship family all return 0 even when given null
                // arguments.
                Assert.Equal(new[] { 0, 0, 0, 0, 0, 0 }, new[] {
                    erp.ErpOrderSubmit(null, false, out submitted, out rMsg), erp.ErpOrderCancel(null, out rMsg), erp.ErpOrderFh(null, out rMsg),
                    erp.ErpRefundOrderSubmit(null, out submitted, out rMsg), erp.ErpRefundOrderCancel(null, out rMsg), erp.ErpRefundOrderSh(null, out rMsg) });
                ProductDisAndDisResultInfo disAndDis;
                Assert.Equal(-1, erp.GetErpProductDisAndDis(null, out disAndDis, out rMsg));

                ProductInfo product;
                var baseErp = new BaseErp("http://127.0.0.1:" + StandIns.FreePort() + "/Service1.asmx");
                Assert.Equal(-1, baseErp.GetErpProductInfo(new ConProductInfo { barCode = "6901000000011" }, out product, out rMsg));
                Assert.Null(product);
                Assert.Equal("", rMsg);
            }
        }

        [Fact]
        public void TheGeneratedProxyCallsTheService()
        {
            string url;
            using (StandIns.SuperMarket(out url))
            {
                // Goods and msg are ref parameters that the proxy call fills in.
                var client = new ErpServiceClient(new BasicHttpBinding(), new EndpointAddress(url));
                Goods goods = null;
                string msg = "";
                Assert.True(client.GetGoodsInfo("6920000000102", 0, 0, 1, ref goods, ref msg));
                Assert.Equal(new object[] { 102, "方便面", 450 }, new object[] { goods.Id, goods.Name, goods.Price });
                // The stock check for product 102 fails, and msg starts with the same shortage
                // text and product name as in the wrapper's six-unit refusal.
                Assert.False(client.CheckGoodsStock(102, 1, 6, ref msg));
                Assert.StartsWith("库存不足:方便面", msg);
                client.Close();
            }
        }
    }
}
